using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;
using System.IO;


public class CSVRead : MonoBehaviour
{

	/// <summary>
	/// Parses banner CSV text passed in by the caller. Row 0 is a header and is skipped; parsing
	/// stops at the first row whose first cell is empty. Rows are appended to
	/// CSVData.bunnerDataList without clearing it, so calling this twice duplicates every banner.
	/// </summary>
	public static void ReadBunner(string csv){
 
		List<string[]> data = new List<string[]>();
		StringReader reader = new StringReader(csv);
 
		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			// Split is a plain comma split with no quoting, so a comma inside a name or URL shifts
			// every later column.
			data.Add(line.Split(','));
		}
 
		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}

			string test = string.Format("{0} : {1},{2},{3}", i, data[i][0], data[i][1], data[i][2]);


			BunnerData Bnr = new BunnerData();
			// int.Parse throws FormatException on a non-numeric first cell, which aborts the whole
			// load with the list partly filled.
			Bnr.banner_number = int.Parse(data[i][0]);
			Bnr.banner_name = data[i][1];
			Bnr.banner_icon = data[i][2];
			Bnr.url = data[i][3];
                 

			test = string.Format("{0} : {1},{2},{3}", i, Bnr.banner_number, Bnr.banner_name, Bnr.banner_icon);
            CSVData.bunnerDataList.Add(Bnr);
		}


		// Builds formatted strings that are never used; the loop has no effect on the list.
		for(int k = 0; k< CSVData.bunnerDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3}", k, CSVData.bunnerDataList[k].banner_number, CSVData.bunnerDataList[k].banner_name, CSVData.bunnerDataList[k].banner_icon);
		}

	}



	//メニュー
	public static void ReadMenu(){
		TextAsset csv;
		List<string[]> data = new List<string[]>();

		// Loads Resources/CSV/menu_android as a TextAsset. If the asset is missing, the cast
		// yields null and csv.text throws.
		string path = "CSV/menu_android";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}

			string test = string.Format("{0} : {1},{2},{3}", i, data[i][0], data[i][1], data[i][2]);


			MenuData Bnr = new MenuData();
			// Each row needs at least six cells; a shorter row throws IndexOutOfRange.
			Bnr.menu_number = int.Parse(data[i][0]);
			Bnr.menu_name = data[i][1];
			Bnr.menu_txt01 = data[i][2];
			Bnr.menu_txt02 = data[i][3];
			Bnr.menu_icon = data[i][4];
			Bnr.url = data[i][5];


			test = string.Format("{0} : {1},{2},{3}", i, Bnr.menu_number, Bnr.menu_name, Bnr.menu_txt01);
			// Appends to CSVData.menuDataList without clearing it, so a second call duplicates
			// every entry.
			CSVData.menuDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.menuDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3}", k, CSVData.menuDataList[k].menu_number, CSVData.menuDataList[k].menu_name, CSVData.menuDataList[k].menu_txt01);
		}
	}





	//スポンサー
	public static void ReadCm(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/cm";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		// Every column in the sponsor table is parsed as int, so all three cells must be numeric.
		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}

			string test = string.Format("{0} : {1},{2},{3}", i, data[i][0], data[i][1], data[i][2]);


			CmData Bnr = new CmData();
			Bnr.sponsor_lv = int.Parse(data[i][0]);
			Bnr.cm_point = int.Parse(data[i][1]);
			Bnr.cm_item001 = int.Parse(data[i][2]);


			test = string.Format("{0} : {1},{2},{3}", i, Bnr.sponsor_lv, Bnr.cm_point, Bnr.cm_item001);
			CSVData.cmDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.cmDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3}", k, CSVData.cmDataList[k].sponsor_lv, CSVData.cmDataList[k].cm_point, CSVData.cmDataList[k].cm_item001);
		}
	}

	//機械
	public static void ReadMachine(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/machine";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		// The machine table needs four cells per row; effect and cost must be integers.
		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}

			string test = string.Format("{0} : {1},{2},{3}", i, data[i][0], data[i][1], data[i][2]);


			MachineData Bnr = new MachineData();
			Bnr.machine_number = int.Parse(data[i][0]);
			Bnr.machine_name = data[i][1];
			Bnr.machine_effect = int.Parse(data[i][2]);
			Bnr.machine_cost = int.Parse(data[i][3]);


			test = string.Format("{0} : {1},{2},{3}", i, Bnr.machine_number, Bnr.machine_name, Bnr.machine_effect);
			CSVData.machineData.Add(Bnr);
		}


		for(int k = 0; k< CSVData.machineData.Count;k++){
			string test = string.Format("{0} : {1},{2},{3}", k, CSVData.machineData[k].machine_number, CSVData.machineData[k].machine_name, CSVData.machineData[k].machine_effect);
		}
	}




	//課金
	public static void ReadKakin(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/kakin";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}

			string test = string.Format("{0} : {1},{2},{3},{4}", i, data[i][0], data[i][1], data[i][2], data[i][3]);


			SKakinData Bnr = new SKakinData();
			// The kakin row needs five cells; only number and cost are parsed as integers.
			Bnr.kakin_number = int.Parse(data[i][0]);
			Bnr.kakin_name = data[i][1];
			Bnr.kakin_cost = int.Parse(data[i][2]);
			Bnr.kakin_txt01 = data[i][3];
			Bnr.kakin_txt02 = data[i][4];


			test = string.Format("{0} : {1},{2},{3},{4}", i, Bnr.kakin_number, Bnr.kakin_name, Bnr.kakin_cost, Bnr.kakin_txt01);
			CSVData.sKakinDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.sKakinDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4}", k, CSVData.sKakinDataList[k].kakin_number, CSVData.sKakinDataList[k].kakin_name, CSVData.sKakinDataList[k].kakin_cost, CSVData.sKakinDataList[k].kakin_txt01);
		}
	}

	

	//種データ
	public static void ReadTane(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/tane";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		// The tane row needs eight cells.
		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			TaneData Bnr = new TaneData();
			Bnr.tane_number = int.Parse(data[i][0]);
			Bnr.tane_name = data[i][1];
			Bnr.tane_point = int.Parse(data[i][2]);
			Bnr.tane_type = int.Parse(data[i][3]);
			Bnr.tane_grade = int.Parse(data[i][4]);
			Bnr.tane_cost = int.Parse(data[i][5]);
			Bnr.tane_txt01 = data[i][6];
			Bnr.tane_txt02 = data[i][7];


			string test = string.Format("{0} : {1},{2},{3},{4}", i, Bnr.tane_number, Bnr.tane_name, Bnr.tane_point, Bnr.tane_type);
			CSVData.taneDataList.Add(Bnr);
		}

		// The saved counts are copied by list position, not by tane_number, so the saved list must
		// be in the same order as the CSV rows. If it holds fewer entries than the table, all[k]
		// throws.
		List<TaneData> all = CSVData.loadTaneData();

		for(int k = 0; k< CSVData.taneDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4}", k, CSVData.taneDataList[k].tane_number, CSVData.taneDataList[k].tane_name, CSVData.taneDataList[k].tane_point, CSVData.taneDataList[k].tane_type);

			if(all!=null){
				// Only num is restored; every other field comes from the CSV, so table edits
				// override saved values.
				CSVData.taneDataList[k].num = all[k].num;
			}
		}
	}







	//花データ
	public static void ReadFlower(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/flower";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			// Flower columns are not read in order: text 1 and 2 come from cells 12 and 13, text 3
			// from cell 4, and anime_rank from cell 17. Each row therefore needs at least 18
			// cells.
			FlowerData Bnr = new FlowerData();
			Bnr.flower_number = int.Parse(data[i][0]);
			Bnr.flower_name = data[i][1];
			Bnr.flower_txt01 = data[i][12];
			Bnr.flower_txt02 = data[i][13];
			Bnr.flower_txt03 = data[i][4];
			Bnr.flower_rank01 = int.Parse(data[i][5]);
			Bnr.flower_rank02 = int.Parse(data[i][6]);
			Bnr.flower_tane = int.Parse(data[i][7]);
			Bnr.flower_count = int.Parse(data[i][8]);
			Bnr.flower_time = int.Parse(data[i][9]);
			Bnr.flower_type = int.Parse(data[i][10]);
			Bnr.flower_point = int.Parse(data[i][11]);
			Bnr.anime_rank = int.Parse(data[i][17]);
			// Set to 0 so a missing save leaves the count at zero; the restore loop below
			// overwrites it when a save exists.
			Bnr.num = 0;


			string test = string.Format("{0} : {1},{2},{3},{4}", i, Bnr.flower_number, Bnr.flower_name, Bnr.flower_txt01, Bnr.flower_txt02);
			CSVData.flowerDataList.Add(Bnr);
		}

		// Saved counts are matched by list index as in ReadTane, so the flower table order must
		// match the saved data.
		List<FlowerData> all = CSVData.loadFlowerData();

		for(int k = 0; k< CSVData.flowerDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4}", k, CSVData.flowerDataList[k].flower_number, CSVData.flowerDataList[k].flower_name, CSVData.flowerDataList[k].flower_txt01, CSVData.flowerDataList[k].flower_txt02);

			if(all!=null){
				CSVData.flowerDataList[k].num = all[k].num;
			}
		}


		//スペック画面用
		for(int k = 0; k< CSVData.zukanCellDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4},{5}", k, CSVData.zukanCellDataList[k].num1, CSVData.zukanCellDataList[k].num2, CSVData.zukanCellDataList[k].num3, CSVData.zukanCellDataList[k].num4, CSVData.zukanCellDataList[k].num5);

		}

		// Packs flowers five to a collection-book row. For example, 20 flowers give rows 0 to 4, 5
		// to 9, 10 to 14 and 15 to 19. A count that is not a multiple of 5 makes i+1 to i+4
		// overrun on the last row.
		for(int i = 0; i < CSVData.flowerDataList.Count;i+=5){
			ZukanCellData Zbnr = new ZukanCellData();

			// Each cell stores the owned count as it was when this call ran, so later count
			// changes do not reach these rows.
			Zbnr.num1 = CSVData.flowerDataList[i].num;
			Zbnr.num2 = CSVData.flowerDataList[i+1].num;
			Zbnr.num3 = CSVData.flowerDataList[i+2].num;
			Zbnr.num4 = CSVData.flowerDataList[i+3].num;
			Zbnr.num5 = CSVData.flowerDataList[i+4].num;
			Zbnr.flower1 = CSVData.flowerDataList[i].flower_number;
			Zbnr.flower2 = CSVData.flowerDataList[i+1].flower_number;
			Zbnr.flower3 = CSVData.flowerDataList[i+2].flower_number;
			Zbnr.flower4 = CSVData.flowerDataList[i+3].flower_number;
			Zbnr.flower5 = CSVData.flowerDataList[i+4].flower_number;
			// zukanCellDataList is appended, not rebuilt, so calling ReadFlower again adds a
			// second set of rows.
			CSVData.zukanCellDataList.Add(Zbnr);

		}

		for(int k = 0; k< CSVData.zukanCellDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4},{5}", k, CSVData.zukanCellDataList[k].num1, CSVData.zukanCellDataList[k].num2, CSVData.zukanCellDataList[k].num3, CSVData.zukanCellDataList[k].num4, CSVData.zukanCellDataList[k].num5);

		}

	}



	//水データ
	public static void ReadWater(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/water";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			WaterData Bnr = new WaterData();
			Bnr.water_number = int.Parse(data[i][0]);
			Bnr.water_name = data[i][1];
			Bnr.water_effect = int.Parse(data[i][2]);
			Bnr.water_cost = int.Parse(data[i][3]);


			string test = string.Format("{0} : {1},{2},{3},{4}", i, Bnr.water_number, Bnr.water_name, Bnr.water_effect, Bnr.water_cost);
			CSVData.waterDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.waterDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4}", k, CSVData.waterDataList[k].water_number, CSVData.waterDataList[k].water_name, CSVData.waterDataList[k].water_effect, CSVData.waterDataList[k].water_cost);
		}
	}




	//ハチデータ
	public static void ReadHachi(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/hachi";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			HachiData Bnr = new HachiData();
			Bnr.hachi_number = int.Parse(data[i][0]);
			Bnr.hachi_name = data[i][1];
			Bnr.hachi_txt = data[i][2];
			Bnr.hachi_water = int.Parse(data[i][3]);
			Bnr.hachi_cost = int.Parse(data[i][4]);
			Bnr.hachi_txt01 = data[i][5];
			Bnr.hachi_txt02 = data[i][6];


			string test = string.Format("{0} : {1},{2},{3},{4},{5}", i, Bnr.hachi_number, Bnr.hachi_name, Bnr.hachi_txt, Bnr.hachi_water, Bnr.hachi_cost);
			CSVData.hachiDataList.Add(Bnr);
		}
		// Restores owned pot counts by index; the saved list must match the CSV order and length.
		List<HachiData> all = CSVData.loadHachiData();
		for(int k = 0; k< CSVData.hachiDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4},{5}", k, CSVData.hachiDataList[k].hachi_number, CSVData.hachiDataList[k].hachi_name, CSVData.hachiDataList[k].hachi_txt, CSVData.hachiDataList[k].hachi_water, CSVData.hachiDataList[k].hachi_cost);


			if(all!=null){
				CSVData.hachiDataList[k].num = all[k].num;
			}
		}


	}

	


//Tipsデータ
	public static void ReadTips(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/tips";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			TipsData Bnr = new TipsData();
			// Only two cells are read, so a comma inside the tip text cuts it off at that comma.
			Bnr.tips_number = int.Parse(data[i][0]);
			Bnr.tips_txt = data[i][1];


			string test = string.Format("{0} : {1},{2}", i, Bnr.tips_number, Bnr.tips_txt);
			CSVData.tipsDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.tipsDataList.Count;k++){
			string test = string.Format("{0} : {1},{2}", k, CSVData.tipsDataList[k].tips_number, CSVData.tipsDataList[k].tips_txt);
		}
	}


//育成タイプリスト
	public static void Readsaibai_flowertype(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/saibai_flowertype";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			saibai_flowertypeData Bnr = new saibai_flowertypeData();
			// Each row holds two tane ids and up to three flower outcomes, each with its own rate,
			// in eight numeric cells.
			Bnr.saibai_tane01 = int.Parse(data[i][0]);
			Bnr.saibai_tane02 = int.Parse(data[i][1]);
			Bnr.saibai_flowerlist01 = int.Parse(data[i][2]);
			// InvariantCulture keeps the decimal point as '.' so the rates parse the same under
			// any device locale.
			Bnr.saibai_flowerlistrate01 = float.Parse(data[i][3], CultureInfo.InvariantCulture);
			Bnr.saibai_flowerlist02 = int.Parse(data[i][4]);
			Bnr.saibai_flowerlistrate02 = float.Parse(data[i][5], CultureInfo.InvariantCulture);
			Bnr.saibai_flowerlist03 = int.Parse(data[i][6]);
			Bnr.saibai_flowerlistrate03 = float.Parse(data[i][7], CultureInfo.InvariantCulture);


			CSVData.saibai_flowertypeDataList.Add(Bnr);
		}


		for(int k = 0; k< CSVData.saibai_flowertypeDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4},{5},{6},{7},{8}", k, CSVData.saibai_flowertypeDataList[k].saibai_tane01, CSVData.saibai_flowertypeDataList[k].saibai_tane02, CSVData.saibai_flowertypeDataList[k].saibai_flowerlist01, CSVData.saibai_flowertypeDataList[k].saibai_flowerlistrate01, CSVData.saibai_flowertypeDataList[k].saibai_flowerlist02, CSVData.saibai_flowertypeDataList[k].saibai_flowerlistrate02, CSVData.saibai_flowertypeDataList[k].saibai_flowerlist03, CSVData.saibai_flowertypeDataList[k].saibai_flowerlistrate03);
		}
	}




	//肥料データ
	public static void ReadEsa(){

		TextAsset csv;

		List<string[]> data = new List<string[]>();
		//CSVの名前の指定
		string path = "CSV/esa";
		csv = Resources.Load(path) as TextAsset;

		StringReader reader = new StringReader(csv.text);

		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			data.Add(line.Split(','));
		}

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			EsaData Bnr = new EsaData();
			Bnr.esa_number = int.Parse(data[i][0]);
			Bnr.esa_name = data[i][1];
			Bnr.esa_txt = data[i][2];
			Bnr.esa_cost = int.Parse(data[i][3]);
			Bnr.esa_txt01 = data[i][4];
			Bnr.esa_txt02 = data[i][5];


			string test = string.Format("{0} : {1},{2},{3},{4}", i, Bnr.esa_number, Bnr.esa_name, Bnr.esa_txt, Bnr.esa_cost);
			CSVData.esaDataList.Add(Bnr);
		}

		// Restores owned esa counts by list position, with the same order and length rule as the
		// other item tables.
		List<EsaData> all = CSVData.loadEsaData();

		for(int k = 0; k< CSVData.esaDataList.Count;k++){
			string test = string.Format("{0} : {1},{2},{3},{4}", k, CSVData.esaDataList[k].esa_number, CSVData.esaDataList[k].esa_name, CSVData.esaDataList[k].esa_txt, CSVData.esaDataList[k].esa_cost);

			if(all!=null){
				CSVData.esaDataList[k].num = all[k].num;
			}
		}
	}

	
	
}


/// <summary>
/// Holds one row of the sponsor table read by ReadCm.
/// </summary>
public class CmData
{
	public int sponsor_lv;
	public int cm_point;
	public int cm_item001;

}
