/*
 * Sells items for neko_point and keeps the shared shop list in CSVData.sNpShopDataDataList matched
 * to the saved shop level. Start registers one stock table per level and a price for each
 * level-up, then builds the list. buy deducts points and saves, then dispatches on the entry's
 * type to raise the shop level or add one seed, feed or pot to its data list. Rebuilding the list
 * emits 1 on OnTimeChanged so the UI can redraw it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;

	public class NpShop : MonoBehaviour
	{
		public Subject<int> timerSubject = new Subject<int>();
		public UniRx.IObservable<int> OnTimeChanged { get { return timerSubject; } }

		// タイプを指定するならenum（列挙型）を使った方がいい
		public enum NpShopType
		{
			t_levelUp,		// 0
			t_tane,   		// 1
			t_esa,			// 2
			t_hachi			// 3
		}

		// 品揃えのリスト
		private List<int[,]> npShoplist = new List<int[,]>();

		/// <summary>
		/// Stock table for shop level 1. Row 0 holds 1-based indexes into taneDataList, row 1 into
		/// esaDataList and row 2 into hachiDataList, and a 0 ends each row. Each row must reach a 0
		/// before its last column, because upDataShop reads until it finds one.
		/// </summary>
		private int[,] itemlist1 = new int[,]{
			{1, 2, 3, 0},
			{7, 0, 0, 0},
			{2, 0, 0, 0}

		};

		private int[,] itemlist2 = new int[,]{
			{1, 2, 3, 4, 5, 6, 0},
			{1, 3, 7, 0, 0, 0, 0},
			{2, 5, 0, 0, 0, 0, 0}

		};

		private int[,] itemlist3 = new int[,]{
			{1, 2, 3, 4, 5, 6, 9, 10, 0},
			{1, 3, 5, 7, 8, 0, 0, 0, 0},
			{2, 3, 5, 6, 0, 0, 0, 0, 0}

		};

		private int[,] itemlist4 = new int[,]{
			{1, 2, 3, 4, 5, 6, 7, 9, 10, 11, 0},
			{1, 2, 3, 5, 6, 7, 8, 9, 0, 0, 0},
			{2, 3, 4, 5, 6, 7, 0, 0, 0, 0, 0}

		};

		private int[,] itemlist5 = new int[,]{
			{1, 2, 3, 4, 5, 6, 7, 9, 10, 11, 12, 0},
			{1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 0, 0},
			{2, 3, 4, 5, 6, 7, 8, 0, 0, 0, 0, 0}

		};

		private int[,] itemlist6 = new int[,]{
			{1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 0},
			{1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 0, 0, 0, 0},
			{2, 3, 4, 5, 6, 7, 8, 0, 0, 0, 0, 0, 0, 0}

		};

		/// <summary>
		/// Indexed by the current shop_lv to price the next level-up, so level 1 pays 3000 to reach
		/// level 2. Only slots 1 to 5 are read, because the level-up entry exists only below level
		/// 6.
		/// </summary>
		private int[] shop_point_array = new int[10] ;



		void Start()
		{
			npShoplist.Add (itemlist1);
			npShoplist.Add (itemlist2);
			npShoplist.Add (itemlist3);
			npShoplist.Add (itemlist4);
			npShoplist.Add (itemlist5);
			npShoplist.Add (itemlist6);
			shop_point_array [0] = 0;
			shop_point_array [1] = 3000;
			shop_point_array [2] = 7500;
			shop_point_array [3] = 25000;
			shop_point_array [4] = 100000;
			shop_point_array [5] = 300000;
			shop_point_array [6] = 0;

			// SaveData.shop_lv must be between 1 and 6 here, matching the six tables.
			upDataShop(npShoplist[SaveData.Instance.shop_lv - 1]);
		}

		// 購入する
		public int buy(SNpShopData data) {
			Debug.Log ("NpShop buy");
			Debug.Log ("name  =" + data.name);
			Debug.Log ("type  =" + data.type);
			Debug.Log ("number=" + data.number);
			Debug.Log ("cost=" + data.cost);

			// Returns 0 with no changes when points fall short. Otherwise the cost is taken and
			// saved before the item is applied, and 1 is returned; with 5000 points and a 3000
			// cost, 2000 remain.
			if (SaveData.Instance.neko_point < data.cost) {
				Debug.Log ("買えない、処理なし");
				return 0;
			}

			SaveData.Instance.neko_point -= data.cost;
			SaveData.Instance.Save();
			Debug.Log ("neko_point=" + SaveData.Instance.neko_point);

			switch (data.type) {
			case NpShop.NpShopType.t_levelUp:
				buy_Levelup ();
				break;
			case NpShop.NpShopType.t_tane:
				// data.number is 1-based, so number 1 reads element 0. The level-up entry's number
				// 999 is never used as an index.
				buy_tane (CSVData.taneDataList [data.number - 1]);
				break;
			case NpShop.NpShopType.t_esa:
				buy_esa (CSVData.esaDataList [data.number - 1]);
				break;
			case NpShop.NpShopType.t_hachi:
				buy_hachi (CSVData.hachiDataList [data.number - 1]);
				break;
			}
			return 1;
		}

		// ショップレベルアップ購入  //////////////////
		private void buy_Levelup() {
			// levelupサウンド
			levelUp ();
		}

		// 種購入  //////////////////
		private void buy_tane(TaneData data) {
			Debug.Log ("buy_tane " + data.tane_name);
			data.num++;
			Debug.Log ("num=" + data.num);
			CSVData.saveTaneData();
		}
		// 餌購入  //////////////////
		private void buy_esa(EsaData data) {
			Debug.Log ("EsaData " + data.esa_name);
			data.num++;
			Debug.Log ("num=" + data.num);
			CSVData.saveEsaData();
		}
		// 鉢購入  //////////////////
		private void buy_hachi(HachiData data) {
			Debug.Log ("HachiData " + data.hachi_name);
			data.num++;
			Debug.Log ("num=" + data.num);
			// The list is rebuilt so the pot just bought, now with num above 0, drops out of the
			// shop.
			upDataShop(npShoplist[SaveData.Instance.shop_lv - 1]);
			CSVData.saveHachiData();
		}


		//////////////////////
		// ショップレベルアップ  ///////////////////////////////
		private void levelUp() {
			SoundController.Instance.play_ta_da ();
			SaveData.Instance.shop_lv ++;
			// Capped at 6, the last stock table. At that level upDataShop adds no level-up entry.
			if (SaveData.Instance.shop_lv > 6) { SaveData.Instance.shop_lv = 6; }
			Debug.Log ("levelUp shop_lv=" + SaveData.Instance.shop_lv);
			upDataShop(npShoplist[SaveData.Instance.shop_lv - 1]);
			SaveData.Instance.Save();
		}
	
		//////////////////////
		// 品揃えリストアップ要求  /////////////////////////////////////
		private void upDataShop(int[,] itemlist) {

			// The shared list is cleared and rebuilt from scratch: the level-up entry first, then
			// seeds, feeds and pots in table order.
			CSVData.sNpShopDataDataList.Clear();

			// ショップレベルアップ情報を作成
			if (SaveData.Instance.shop_lv < 6) {
				SNpShopData data02 = new SNpShopData ();
				data02.number = 999;
				data02.name = "ショップLVアップ";
				data02.txt02 = "ショップのレベルが上がり、";
				data02.txt01 = "品ぞろえが増加します。";
				data02.cost = shop_point_array [SaveData.Instance.shop_lv];
				data02.icon = "syoplvup";
				data02.type = NpShop.NpShopType.t_levelUp;

				CSVData.sNpShopDataDataList.Add (data02);
			}

			// Stops at the row's 0 marker. Every table row is shorter than 20 columns, so the
			// marker is what ends the loop.
			for (int i = 0; i < 20; i++) {
				if (itemlist [0, i] == 0) {
					break;
				}
				int index = itemlist [0, i] - 1;

				SNpShopData data = new SNpShopData ();
				data.number = CSVData.taneDataList [index].tane_number;
				data.name = CSVData.taneDataList [index].tane_name;
				data.txt01 = CSVData.taneDataList [index].tane_txt01;
				data.txt02 = CSVData.taneDataList [index].tane_txt02;
				data.cost = CSVData.taneDataList [index].tane_cost;
				data.icon = "kyoutuutane";
				data.type = NpShop.NpShopType.t_tane;

				CSVData.sNpShopDataDataList.Add (data);
			}

			for (int i = 0; i < 20; i++) {
				if (itemlist [1, i] == 0) {
					break;
				}
				int index = itemlist [1, i] - 1;

				SNpShopData data = new SNpShopData ();
				data.number = CSVData.esaDataList [index].esa_number;
				data.name = CSVData.esaDataList [index].esa_name;
				data.txt01 = CSVData.esaDataList [index].esa_txt01;
				data.txt02 = CSVData.esaDataList [index].esa_txt02;
				data.cost = CSVData.esaDataList [index].esa_cost;
				data.icon = "kyoutuuesa";
				data.type = NpShop.NpShopType.t_esa;

				CSVData.sNpShopDataDataList.Add (data);
			}

			for (int i = 0; i < 20; i++) {
				if (itemlist [2, i] == 0) {
					break;
				}
				int index = itemlist [2, i] - 1;

				SNpShopData data = new SNpShopData ();
				data.number = CSVData.hachiDataList [index].hachi_number;
				data.name = CSVData.hachiDataList [index].hachi_name;
				data.txt01 = CSVData.hachiDataList [index].hachi_txt01;
				data.txt02 = CSVData.hachiDataList [index].hachi_txt02;
				data.cost = CSVData.hachiDataList [index].hachi_cost;
				data.icon = "kyoutuuhachi";
				data.type = NpShop.NpShopType.t_hachi;

				// Pots are listed only while none is owned, so each pot can be bought once from
				// the list.
				if (CSVData.hachiDataList [index].num == 0) {
					CSVData.sNpShopDataDataList.Add (data);
				}
			}

			timerSubject.OnNext (1);
		}


		// Update is called once per frame
		void Update()
		{
		}
	}
