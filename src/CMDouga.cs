/*
 * Runs a 30-minute cooldown whose deadline, in DateTime ticks, is kept in SaveData so it survives
 * a restart. timerStart sets and saves a new deadline, and timerReStart reloads the saved one.
 * Both hide the CMZahyou video control and start cmDougaCount, which pushes the remaining whole
 * seconds to CMZahyou once a second. When under one second is left, it calls timerEnd to show 0
 * and re-enable the control.
 */
using UnityEngine;
using System.Collections;


public class CMDouga : MonoBehaviour {

	public static CMDouga Instance = null;
	private long nextDt_Ticks;

	public void timerReStart(){
		Debug.Log ("CMDouga timerReStart");
		nextDt_Ticks = SaveData.Instance.dmdouga_dt_Ticks;

		System.DateTime nowDt = System.DateTime.Now;
		// This difference is in ticks, not seconds, and only its sign is used here.
		long ksec = nextDt_Ticks - nowDt.Ticks;

		// A deadline still in the future resumes the countdown; otherwise the control is enabled
		// at once.
		if (ksec > 0) {
			CMZahyou.Instance.SetActiveDouga (false);
			StartCoroutine( cmDougaCount() );
		} else {
			Debug.Log("時間が経過いたのでスタートしない");
			CMZahyou.Instance.SetActiveDouga (true);
		}
	}

	public void timerStart(){
		Debug.Log ("CMDouga timerStart");
		System.DateTime dt = System.DateTime.Now;
		// TimeSpan(days, hours, minutes, seconds), so this adds 30 minutes.
		dt = dt + new System.TimeSpan (0, 0, 30, 0);
		nextDt_Ticks = dt.Ticks;
		
		SaveData.Instance.dmdouga_dt_Ticks = nextDt_Ticks;
		SaveData.Instance.Save ();

		CMZahyou.Instance.SetActiveDouga (false);
		StartCoroutine( cmDougaCount() );
	}
	void timerEnd(){
		CMZahyou.Instance.upDateUI (0);
		CMZahyou.Instance.SetActiveDouga (true);
	}

	IEnumerator cmDougaCount(){
		Debug.Log ("CMDouga cmDougaCount");
		System.DateTime nowDt = System.DateTime.Now;
		long ksec = nextDt_Ticks - nowDt.Ticks;

		// Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds: 18,000,000,000 ticks
		// left becomes 1800.
		ksec /= 1000;
		ksec/=1000;
		ksec/=10;
		CMZahyou.Instance.upDateUI ((int)ksec);
		while (true) {
			
			yield return new WaitForSeconds (1);
			nowDt = System.DateTime.Now;
			ksec = nextDt_Ticks - nowDt.Ticks;
			ksec /= 1000;
			ksec/=1000;
			ksec/=10;
			CMZahyou.Instance.upDateUI ((int)ksec);

			// Integer division truncates toward zero, so the loop ends once less than one whole
			// second remains.
			if (ksec < 1) {
				break;
			}
		}
		Debug.Log ("CMDouga cmDougaCount 終わり");
		timerEnd ();
	}

	void Awake () {
		// Keeps the first instance; later ones do not replace it.
		if (Instance == null) {
			Instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
