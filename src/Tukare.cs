/*
 * Runs a 10-minute tired countdown shown as MM:SS, with its deadline in DateTime ticks kept in
 * SaveData.tukare_dt_Ticks. tukareStart sets and saves the deadline, and tukareReStart reloads it
 * only while the saved state is s_tukare. Both start tukareCount, which refreshes the text once a
 * second and calls tukareEnd when under one second remains. tukareEnd returns SaibaiZahyou02 to
 * s_idle and zeroes its saibaiCounter. A finished rewarded ad calls tukareStop, which pulls the
 * deadline to now so the running countdown ends on its next tick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tukare : MonoBehaviour {

	public static Tukare Instance = null;

	[SerializeField]
	Text text_left_48_3_time;
	[SerializeField]
	Toggle shop;
	[SerializeField]
	Toggle menu;
	[SerializeField]
	Toggle cm;

	/// <summary>
	/// Static, so every instance and every running tukareCount reads the same deadline.
	/// </summary>
	static long nextDt_Ticks;
	int testCount;

	/// <summary>
	/// A static count of Start calls across instances, used only in log lines.
	/// </summary>
	static int startCounter;

	public void tukareStop(){
		Debug.Log ("Tukare tukareStop "+startCounter);

		System.DateTime dt = System.DateTime.Now;

		// Only the in-memory deadline moves; the saved tukare_dt_Ticks keeps its earlier value,
		// and ksec below is always zero.
		nextDt_Ticks = dt.Ticks;
		Debug.Log ("nextDt_Ticks=" + nextDt_Ticks);
		long ksec = nextDt_Ticks - dt.Ticks;
		
		ksec /= 1000;
		ksec/=1000;
		ksec/=10;
		Debug.Log ("ksec=" + ksec);
	}
	//前回データを取得して再スタート
	public void tukareReStart(){
		Debug.Log ("Tukare tukareReStart "+startCounter);
		
		if (SaveData.Instance.state == SaibaiZahyou02.State.s_tukare) {
			nextDt_Ticks = SaveData.Instance.tukare_dt_Ticks;
			StartCoroutine( tukareCount() );
		}
	}
	public void tukareStart(){
		Debug.Log ("Tukare tukareStart "+startCounter);
		System.DateTime dt = System.DateTime.Now;
		
		// Adds 10 minutes; TimeSpan takes days, hours, minutes, seconds.
		dt = dt + new System.TimeSpan (0, 0, 10, 0);
		nextDt_Ticks = dt.Ticks;
		
		SaveData.Instance.tukare_dt_Ticks = nextDt_Ticks;
		SaveData.Instance.Save ();
		
		StartCoroutine( tukareCount() );
	}

	public void tukareEnd(){
		Debug.Log ("Tukare tukareEnd "+startCounter);
		Debug.Log ("s_idle1 "+SaibaiZahyou02.State.s_idle);
		if (SaveData.Instance.state == SaibaiZahyou02.State.s_tukare) {
			SaibaiZahyou02.Instance.setState (SaibaiZahyou02.State.s_idle);
			Debug.Log ("s_idleに遷移した");
		}
		// The counter is reset even when the state was not s_tukare.
		SaibaiZahyou02.Instance.saibaiCounter = 0;
		Debug.Log ("s_idle2 "+SaibaiZahyou02.State.s_idle);
	}

	public void onClick_button_goshop(){
		Debug.Log("onClick_button_goshop ブースト premium");

		MenuZahyou.Instance.fronTukareFlag = 1;
		menu.isOn = true;
	}
	public void onClick_button_gopremium(){
		Debug.Log("onClick_button_gopremium 疲れ知らず購入 shop");

		ShopZahyou.Instance.fronTukareFlag = 1;
		shop.isOn = true;
		
		//アプリは疲れ知らずを起動
		KaShip.ExeFuncBuy (3);
	}
	public void onClick_button_kaijo(){
		Debug.Log ("onClick_button_kaijo");
		dougaStart ();
	}

	void dougaStart(){
		Debug.Log( "dougaDelegate" );
		// A finished ad cuts the timer short and calls CMZahyou.leveUp; a failed ad only logs.
		AppLovinManager.Instance.play(new AdFurikunOptions(){
			finishedPlayingDelegate = () =>{Debug.Log("finishedPlayingDelegate");
				tukareStop();
				CMZahyou.Instance.leveUp();
			},
			failedPlayingDelegate = () =>{Debug.Log("failedPlayingDelegate");
			}
		});
	}

	IEnumerator tukareTestCount(){
		Debug.Log ("Tukare tukareTestCount "+startCounter);
		while (true) {
			
			// This loop has no exit of its own and runs until the coroutine is stopped.
			yield return new WaitForSeconds (1);
			Debug.Log ("tukareCount testCount=" + testCount++);
			
		}
	}

	IEnumerator tukareCount(){
		Debug.Log ("Tukare tukareCount "+startCounter);
		System.DateTime nowDt = System.DateTime.Now;
		long ksec = nextDt_Ticks - nowDt.Ticks;

		// Dividing by 10,000,000 turns 100 ns ticks into whole seconds.
		ksec /= 1000;
		ksec/=1000;
		ksec/=10;
		upDateUI ((int)ksec);
		
		Debug.Log ("Tukare tukareCount-2 "+startCounter);
		
		while (true) {
			Debug.Log ("Tukare tukareCount-3 "+startCounter);
			Debug.Log ("nextDt_Ticks=" + nextDt_Ticks);
			yield return new WaitForSeconds (1);
			nowDt = System.DateTime.Now;
			
			ksec = nextDt_Ticks - nowDt.Ticks;
			ksec /= 1000;
			ksec/=1000;
			ksec/=10;
			upDateUI ((int)ksec);
			
			
			if (ksec < 1) {
				break;
			}
			Debug.Log ("tukareCount ksec=" + ksec);

		}
		Debug.Log ("Tukare tukareCount 終わり");
		tukareEnd ();
	}
	void upDateUI(int counter){
		// For example, 605 seconds gives minute 10 and second 5, shown as 10:05.
		int minute = counter/60;
		int second = counter % 60;
		string s = string.Format ("{0:D2}:{1:D2}", minute, second);
		text_left_48_3_time.text = s;
	}

	void Awake () {
		if (Instance == null) {
			Instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		startCounter++;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
