/*
 * Runs the growing timer and its water supply, one tick per second. startWater sets the water
 * capacity and resets the counters when growing begins. StarFlower starts the Flower coroutine,
 * and each tick lowers flower_counter, then spends machine time before water through
 * WaterGensyouCountDown, ending in SaibaiZahyou02.Saita or Kareta. Purchases and items adjust the
 * same counters. The *_init baselines, together with the start ticks in SaveData, let checkKareta
 * rebuild every counter from elapsed wall time when the app resumes. Other scripts reach it
 * through the static Instance, set in Awake.
 */
using UnityEngine;
using System.Collections;

public class Water : MonoBehaviour
{
		public static Water Instance;

		/// <summary>
		/// 初期水関連
		/// </summary>
		public int water_counter_init;

		/// <summary>
		/// 初期ロボット関連
		/// </summary>
		public int machine_counter_init;


		/// <summary>
		/// 開花までの時間
		/// </summary>
		public int flowe_rtime;

		/// <summary>
		/// 開花までのカウントダウン
		/// </summary>
		public int flower_counter;

		/// <summary>
		/// 水関連カウンター
		/// </summary>
		public int water_counter;

		/// <summary>
		/// ロボット関連のカウント
		/// </summary>
		public int machine_counter;

		/// <summary>
		/// 一度に補充できる水の量
		/// 水カウンターが最大になっているかチェックするのに使う
		/// </summary>
		public int water_Max;
		
		private Coroutine retCwater;
		
		/// <summary>
		/// またたびで短縮したカウンター
		/// </summary>
		private int matatabi_counter;

		/// <summary>
		/// Outcome of Flower: true when the flower counter ran out (bloom), false when water ran
		/// out (wither).
		/// </summary>
		private bool hoge;
	
	void Awake ()
	{
		Instance = this;
	}

		void Start ()
		{
			Debug.Log ("Water Start");
			// Outside the growing state the water gauge is drawn empty.
			if (SaveData.Instance.state == SaibaiZahyou02.State.s_saibai) {
			} else {
				SaibaiZahyou02.Instance.waterUpdate (0, 0, 1);
			}
			Debug.Log("Water Start end ---");
		}
	
		/// <summary>
		/// Tappi1utsu01モードにするのでま他たびを一つ使います
		/// </summary>
		/// <param name="type">Type.</param>
		public void onClick_useMatatabi (int type)
		{
			Debug.Log("onClick_useMatatabi " + type);
		  if (type == 1) {
			  // Type 1 moves half of the remaining ticks into matatabi_counter, which checkKareta
			  // subtracts later: flower_counter 101 adds 50 and leaves 51. Halving 1 or 0 moves
			  // nothing, and the clamp keeps at least one tick.
			  matatabi_counter += flower_counter / 2;
			  flower_counter -= flower_counter / 2;

			  UnityEngine.PlayerPrefs.SetInt("k_matatabi_counter", matatabi_counter);
			  Debug.Log("matatabi_counter=" + matatabi_counter);
			  if (flower_counter < 1) {
				  flower_counter = 1;
			  }
			  SaveData.Instance.num_n_mata--;
		  } else {
			  // Any other type leaves one tick, so the next Flower tick blooms.
			  flower_counter = 1;
			  SaveData.Instance.num_t_mata--;
		  }
		  SaveData.Instance.Save();
		}

		/// <summary>
		/// 補充ボタンを選択した時の処理
		/// </summary>
	public void onClick_button_water_button() {
  	Debug.Log("onClick_button_water_button");
	Debug.Log("water_Max=" + water_Max);
	Debug.Log("water_counter=" + water_counter);
    Debug.Log("sub=" + (water_Max - water_counter ));
    Debug.Log("water_counter_init1=" + water_counter_init);
    // Same price as Hosuiwindow.init. The deficit is also added to water_counter_init so that
    // checkKareta's water_counter_init - (elapsed - machine_counter_init) includes the refill:
    // with init 1200, counter 300 and max 1200, init becomes 2100.
    int np = water_Max - water_counter;
    np = np / 60;
    Debug.Log("np=" + np);
    water_counter_init += water_Max - water_counter;
    water_counter = water_Max;
    Debug.Log("water_counter_init2=" + water_counter_init);

    UnityEngine.PlayerPrefs.SetInt("k_water_counter", water_counter);
    UnityEngine.PlayerPrefs.SetInt("k_water_counter_init", water_counter_init);
    SaveData.Instance.neko_point -= np;
    SaveData.Instance.Save();
  }

  /// <summary>
  /// ロボットボタンを選択した時の処理
  /// </summary>
  public void onClick_button_joro(int index) {
    Debug.Log("onClick_button_joro " + index);

    // minの分だけ延長させる
    int ttime = CSVData.machineData[index - 1].machine_effect;
    Debug.Log("min " + ttime);
    addMachine(ttime * 60);

    // ねこ１つの価格
    int cost = CSVData.machineData[index - 1].machine_cost;
    Debug.Log("cost " + cost);
    SaveData.Instance.neko_point -= cost;
    SaveData.Instance.Save();
  }

  /// <summary>
  /// ロボットで補給モード
  /// </summary>
  /// <param name="addCount">Add count.</param>
  public void addMachine(int addCount) {
    Debug.Log("addMachine " + SaveData.Instance.Khachi);
    Debug.Log("addCount=" + addCount);
    // Khachi 2 scales by 1.25 and Khachi 4 by 1.5, truncated: 3600 becomes 4500 or 5400. Other
    // values leave it unchanged.
    if (SaveData.Instance.Khachi == 2) {
      float fl = addCount * 1.25f;
      addCount = (int) fl;
    } else if (SaveData.Instance.Khachi == 4) {
      float fl = addCount * 1.5f;
      addCount = (int) fl;
    }
    Debug.Log("addCount=" + addCount);
    // Both the live counter and its baseline grow, so checkKareta's recomputation counts the
    // purchase; both are persisted.
    machine_counter += addCount;
    machine_counter_init += addCount;

    UnityEngine.PlayerPrefs.SetInt("k_machine_counter", machine_counter);
    UnityEngine.PlayerPrefs.SetInt("k_machine_counter_init", machine_counter_init);
  }


		public void StarFlower ()
		{
			Debug.Log ("Water StarFlower2 " + flower_counter);
			StartCoroutine (Flower ());
		}

		/// <summary>
		/// 開花カウンターを初期化
		/// 花の開花時間をブランクとかオプションで変更された時
		/// または最初の起動の時確実に
		/// 呼び出されるので、そこでは水の計算はしない
		/// </summary>
		/// <param name="in_t">In time.</param>
		public void StarFlower(int in_t)
		{
			Debug.Log("Water StarFlower1 " + flower_counter);
			flowe_rtime = in_t;
			flower_counter = in_t;
			StartCoroutine(Flower());
		}

		/// <summary>
		/// 栽培スタートした時に呼ばれる処理
		/// Flowerコルーチンを開始して水計算を行う
		/// </summary>
		/// <param name="inKhachi">In khachi.</param>
		public void startWater(int inKhachi) {
		  Debug.Log("Water startWater");

		  // 経過時間を色々設定
		  water_Max = CSVData.hachiDataList[inKhachi - 1].hachi_water * 60;
		  SaveData.Instance.water_Max = water_Max;
		  SaveData.Instance.Save();

		  // mizuFlag 1 starts full; otherwise growing starts with 120 ticks of water.
		  if (SaveData.Instance.mizuFlag == 1) {
			water_counter = water_Max;
	  	  } else {
			water_counter = 120;
	  	  }
	  	  machine_counter = 0;

	  	  // These become the baselines for checkKareta and are persisted, together with the zeroed
	  	  // matatabi_counter.
	  	  water_counter_init = water_counter;
	  	  machine_counter_init = machine_counter;

		  matatabi_counter = 0;
      // 栽培スタート時には初期化
      UnityEngine.PlayerPrefs.SetInt("k_water_counter_init", water_counter_init);

      // 栽培スタート時には初期化
      UnityEngine.PlayerPrefs.SetInt("k_machine_counter_init", machine_counter_init);
      UnityEngine.PlayerPrefs.SetInt("k_matatabi_counter", matatabi_counter);
	  Debug.Log("water_counter=" + water_counter);
	  Debug.Log("machine_counter=" + machine_counter);
	  Debug.Log("water_Max=" + water_Max);
	}

		/// <summary>
		/// 水を1つずつ減らしていく
		/// </summary>
	   public bool WaterGensyouCountDown() {
	  	// k_mizuFlagが1だったら水を充分にあるようにする
	  	if (SaveData.Instance.mizuFlag == 1) {
	  	  water_counter = water_Max;
	  	} else if (machine_counter > 0) {
	  	  machine_counter--;
	  	} else {
	  	  water_counter--;
	  	  Debug.Log("water_counter=" + water_counter);
	  	  UnityEngine.PlayerPrefs.SetInt("k_water_counter", water_counter);
	  	}

	  	// 0以下になったら花がしおれてしまう
	  	if (water_counter < 1) {
	  	  return true;
	  	}
	  	return false;
  	}

	/// <summary>
	/// 開花カウントを水がなくなるまで繰り返す
	/// </summary>
	/// <returns>The flower.</returns>
		private IEnumerator Flower ()
		{
			Debug.Log ("Flower");
			Debug.Log ("flower_counter=" + flower_counter);
			Debug.Log ("flowe_rtime=" + flowe_rtime);
			Debug.Log ("water_counter=" + water_counter);
			Debug.Log ("machine_counter=" + machine_counter);
			Debug.Log ("water_Max=" + water_Max);

			// Draws the gauges once before the first wait so they show immediately.
			SaibaiZahyou02.Instance.syuukakuUpdate (flower_counter, flowe_rtime);
			SaibaiZahyou02.Instance.waterUpdate (water_counter, machine_counter, water_Max);
			// The bloom check comes before the water tick, so if both would run out on the same
			// tick, the flower blooms.
			while (flower_counter > 0) {
				yield return new WaitForSeconds (1.0f);
				flower_counter--;
				if (flower_counter < 1) {
					hoge = true;
					break;
				}
				if (Water.Instance.WaterGensyouCountDown ()) {
					hoge = false;
					break;
				}
				SaibaiZahyou02.Instance.syuukakuUpdate (flower_counter, flowe_rtime);
				SaibaiZahyou02.Instance.waterUpdate (water_counter, machine_counter, water_Max);
			}
			// Both outcomes reset the gauges before Saita or Kareta. If flower_counter starts at 0
			// or below, the loop is skipped and hoge keeps its previous value, false before any
			// run.
			SaibaiZahyou02.Instance.syuukakuUpdate (0, flowe_rtime);
			SaibaiZahyou02.Instance.waterUpdate (0, 0, 1);

			if (hoge) {
				Debug.Log ("咲いた");
				SaibaiZahyou02.Instance.Saita ();
			} else {
				Debug.Log ("枯れた");
				SaibaiZahyou02.Instance.Kareta ();
			}
			Debug.Log ("Flower end ---");
		}

    void OnApplicationPause(bool pauseStatus) {
		Debug.Log ("Water OnApplicationPause onPause " + pauseStatus);
		// Pausing does nothing. On resume, the growing state rebuilds the counters from wall time;
		// any other state zeroes them.
		if (pauseStatus) {
		} else {
		  Debug.Log("state=" + SaveData.Instance.state);
			 // 栽培中なら、水やりがあるかチェックする
				if (SaveData.Instance.state == SaibaiZahyou02.State.s_saibai) {
		  checkKareta();
		} else {
		  water_counter = 0;
		  machine_counter = 0;
			}
		}
    } 

	/// <summary>
	/// 水が足りているかとか花の開花時間が経過しているかチェックする関数
	/// </summary>
    public void checkKareta() {
      Debug.Log("checkKareta");
	  water_counter_init = UnityEngine.PlayerPrefs.GetInt("k_water_counter_init", 0);
	  machine_counter_init = UnityEngine.PlayerPrefs.GetInt("k_machine_counter_init", 0);
	  matatabi_counter = UnityEngine.PlayerPrefs.GetInt("k_matatabi_counter", 0);

	  water_Max = SaveData.Instance.water_Max;
	  flowe_rtime = (int) SaveData.Instance.Flower_Time;

	  // DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds since
	  // flower_dt_Ticks.
	  long ksec = (System.DateTime.Now.Ticks - SaveData.Instance.flower_dt_Ticks);
	  ksec /= (1000*1000*10);
	  // flowe_rtimeから経過時間とまたたびかず差し引いて、花のカウントを求める
	  flower_counter = flowe_rtime - (int)ksec - matatabi_counter;
	  Debug.Log("flowe_rtime=" + flowe_rtime); 
	  Debug.Log("ksec=" + ksec); 
	  Debug.Log("matatabi_counter=" + matatabi_counter); 
	  Debug.Log("flower_counter=" + flower_counter); 
	  flower_counter = flowe_rtime - (int)ksec - matatabi_counter;
      
     // 水の増減計算
     if (SaveData.Instance.mizuFlag == 1) {
	  	  water_counter = water_Max;
	   } else if (machine_counter_init > ksec) {
	     machine_counter = machine_counter_init - (int)ksec;
	     water_counter = UnityEngine.PlayerPrefs.GetInt("k_water_counter", 0);
	     Debug.Log("変化なし　k_water_counter=" + water_counter);
	   } else {
	     machine_counter = 0;

	     // 経過時間が k_machine_counter_init を超えている、
	     // かつ k_machine_counter_init は初期ロボットの時間はある
	     // 保存された値から計算
	     water_counter = water_counter_init - ((int)ksec - machine_counter_init);
	     Debug.Log("計算　k_water_counter=" + water_counter);
	   }

	   // 計算した結果、水が足りているか足りていないか計算
  	  int water_counter_all = machine_counter + water_counter;
      Debug.Log("ksec=" + ksec);
      Debug.Log("flower_counter=" + flower_counter);
      Debug.Log("water_Max=" + water_Max);
      Debug.Log("water_counter=" + water_counter);
      Debug.Log("machine_counter=" + machine_counter);
  	  Debug.Log("water_counter_all=" + water_counter_all);

  	  // 水の合計が０以下なら
	  // 花カウントが大きいもの（経過時間が長いもの）を採用
	  if (water_counter_all <= 0) {
		Debug.Log("水がなくなった");
		if (flower_counter <= water_counter_all) {
		  Debug.Log("花が先で水が後で水がなくなったので花が咲いた判定");
		  flower_counter = 1;
		  water_counter = 2;
		  machine_counter = 0;
		  Debug.Log("flower_counter=" + flower_counter);
		} else {
		  Debug.Log("水が先になくなったので枯れた判定");
		  flower_counter = 2;
		  water_counter = 0;
		  machine_counter = 0;
		  Debug.Log("flower_counter=" + flower_counter);
		}
	  } else {
		Debug.Log("水があるので栽培中にする");

		Debug.Log("flower_counter=" + flower_counter);
		// Water remains but the growing time has passed, so one tick is left and the next Flower
		// tick blooms.
		if (flower_counter < 0) {
		  Debug.Log("時間が経過いたので咲いた");
		  flower_counter = 1;
		}
	  }

	  Debug.Log("flower_counter=" + flower_counter);
	  Debug.Log("checkKareta --- end");
    }

		public void Init() {
		}

	void Update () {
	}
}
