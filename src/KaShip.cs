/*
 * Starts in-app purchases by index and applies each product's reward once the store reports a
 * consumable purchase. ExeFuncBuy picks a static handler from funcBuyTables. Most handlers build a
 * PurchaserOptions with a product ID and a success callback that updates SaveData, saves, shows
 * the completion dialog and sends a tracking event. Handlers are static, but their callbacks reach
 * the scene object through Instance, which Awake sets. Listeners on OnTimeChanged are told when a
 * purchase turns on one of the sKakinDataList flags.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using System;

public class KaShip : MonoBehaviour
{
	// ゲームプロセス管理用のインスタンス変数.
	public static KaShip Instance;

	/// <summary>
	/// Emits 1 after buy03 or buy04 succeeds, so subscribers can re-read the changed flags.
	/// </summary>
	public	Subject<int> timerSubject2 = new Subject<int>();
	public	UniRx.IObservable<int> OnTimeChanged { get { return timerSubject2; } }


	private delegate void funcDelegate();

	private static funcDelegate funcBuy;

	/// <summary>
	/// Position in this array is the index passed to ExeFuncBuy. Valid indexes are 0 to 10, and any
	/// other value throws IndexOutOfRangeException.
	/// </summary>
	private static funcDelegate[] funcBuyTables = {
		buy00,
		buy01,
		buy02,
		buy03,
		buy04,
		buy05,
		buy06,
		buy07,
		buy08,
		buy09,
		buy10
	};	


	public static void ExeFuncBuy(int index)
	{
		Debug.Log("ExeFuncBuy " + index);
		funcBuy = funcBuyTables[index];
		funcBuy();
	}

	/// <summary>
	/// Shows the purchase-complete alert with no button callbacks.
	/// </summary>
	void kanryou()
	{
		AlertViewOptions options = new AlertViewOptions () {
			type = AlertType.p_kanryou,
			modoruDelegate = null,
			dougaDelegate = null
		};
		Window02Zahyou.show (options);
	}

	///// 購入データ各処理定義  /////
	static void buy00 ()
	{
		// Slots 0 and 10 only log and start no purchase.
		Debug.Log ("buy00");
	}
		
	static void buy01 ()
	{
		Debug.Log ("buy01");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy01",
			consumableDelegate = () => {
				Debug.Log ("buy01 consumableDelegate");
				// Each success callback saves right after changing SaveData, before the dialog and
				// the tracking call.
				SaveData.Instance.num_n_mata += 5;
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("100");
			},
			failDelegate = () => {
				// A failure only logs and leaves SaveData unchanged.
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy02 ()
	{
		Debug.Log ("buy02");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy02",
			consumableDelegate = () => {
				Debug.Log ("buy02 consumableDelegate");
				SaveData.Instance.num_t_mata += 2;
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("100");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy03 ()
	{
		Debug.Log ("buy03");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy03",
			consumableDelegate = () => {
				Debug.Log ("buy03 consumableDelegate");
				// Besides the saved flag, the matching in-memory sKakinDataList entry is set so
				// the change takes effect at once, and then subscribers are signalled.
				SaveData.Instance.tukareFlag = 1;
				SaveData.Instance.Save ();
				CSVData.sKakinDataList[2].flag = 1;
				Instance.timerSubject2.OnNext (1);
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("300");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy04 ()
	{
		Debug.Log ("buy04");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy04",
			consumableDelegate = () => {
				Debug.Log ("buy04 consumableDelegate");
				SaveData.Instance.mizuFlag = 1;
				SaveData.Instance.Save ();
				CSVData.sKakinDataList[3].flag = 1;
				Instance.timerSubject2.OnNext (1);
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("300");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy05 ()
	{
		Debug.Log ("buy05");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy05",
			consumableDelegate = () => {
				Debug.Log ("buy05 consumableDelegate");
				SaveData.Instance.neko_point += 10000;
				// Point purchases clamp to 999999, so a grant near the cap is partly lost: 995000
				// plus 10000 ends at 999999.
				if (SaveData.Instance.neko_point > 999999) { SaveData.Instance.neko_point = 999999; }
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("100");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy06 ()
	{
		Debug.Log ("buy06");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy06",
			consumableDelegate = () => {
				Debug.Log ("buy06 consumableDelegate");
				SaveData.Instance.neko_point += 25000;
				if (SaveData.Instance.neko_point > 999999) { SaveData.Instance.neko_point = 999999; }
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("200");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy07 ()
	{
		Debug.Log ("buy07");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy07",
			consumableDelegate = () => {
				Debug.Log ("consumableDelegate");
				SaveData.Instance.neko_point += 50000;
				if (SaveData.Instance.neko_point > 999999) { SaveData.Instance.neko_point = 999999; }
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("300");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy08 ()
	{
		Debug.Log ("buy08");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_buy08",
			consumableDelegate = () => {
				Debug.Log ("buy08 consumableDelegate");
				SaveData.Instance.neko_point += 90000;
				if (SaveData.Instance.neko_point > 999999) { SaveData.Instance.neko_point = 999999; }
				SaveData.Instance.Save ();
				Instance.kanryou ();
				AppLovinManager.Instance.TrackEventInApp ("500");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy09 ()
	{
		Debug.Log ("buy09");
		PurchaserOptions options = new PurchaserOptions () {
			product = "nekobachi_test01",
			consumableDelegate = () => {
				Debug.Log ("buy09 consumableDelegate");
				// After saving the premium flag, MenuZahyou disables its buy button and
				// SaibaiZahyou02.startKunsyou runs. This handler is reached from
				// MenuZahyou.onClick_buy.
				SaveData.Instance.premiumFlag = 1;
				SaveData.Instance.Save ();
				MenuZahyou.Instance.updateButton();
				Instance.kanryou ();
				SaibaiZahyou02.Instance.startKunsyou();
				AppLovinManager.Instance.TrackEventInApp ("400");
			},
			failDelegate = () => {
				Debug.Log ("failDelegate");
			}
		};
		Purchaser.BuyConsumable (options);
	}

	static void buy10 ()
	{
		Debug.Log ("buy10");
	}



	// ゲーム開始地点の管理 //////////////////////////////////////////
	void Awake ()
	{
		// The static handlers and their callbacks depend on this assignment.
		Instance = this;
	}


	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
