/*
 * Waits for the next half-hour mark, then sets both flags and asks NekoController to update its
 * state.
 */
using UnityEngine;
using System.Collections;

public class Fuusen : MonoBehaviour {

	public static Fuusen Instance;
	public bool fuusenFlag;
	public bool fuusenActive;

	public void setNextFuusen(){

		Debug.Log ("Fuusen setNextFuusen");
		System.DateTime dt = System.DateTime.Now;
		
		int minute = dt.Minute;
		System.DateTime nextDt; 
		// Only minutes are used, so seconds carry over: 10:17:45 adds 13 minutes to reach
		// 10:30:45, and 10:45:00 adds 15 minutes to reach 11:00:00.
		if (minute < 30) {
			nextDt = dt + new System.TimeSpan (0, 0, 30-minute, 0);
		}
		else{
			nextDt = dt + new System.TimeSpan (0, 0, 60-minute, 0);
		}
		Debug.Log("nextDt="+nextDt);

		StartCoroutine( FuusenCount(nextDt) ) ;
	}

	IEnumerator FuusenCount(System.DateTime nextDt){
		while (true) {
			// The time is polled every 10 seconds, so the event can fire up to about 10 seconds
			// after the mark.
			yield return new WaitForSeconds (10);
			System.DateTime nowDt = System.DateTime.Now;
			if (nowDt.Ticks > nextDt.Ticks) {
				Debug.Log ("FuusenCount 時刻が来た");
				break;
			} 
		}
		fuusenActive = true;
		fuusenFlag = true;
		setFuusenActive ();
	}
	public void setFuusenActive(){
		NekoController.Instance.setState ();
	}

	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
