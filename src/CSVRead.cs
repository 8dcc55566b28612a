/*
 * Loads the game's fixed tables from comma-separated text and appends each data row as an object
 * to a static list in CSVData. Every reader splits the text into lines and fields, skips the
 * header row, stops at the first row whose first field is empty, then parses columns into a new
 * object and adds it. ReadBunner parses text handed to it, while the other readers load a
 * TextAsset from Resources. ReadTane, ReadFlower, ReadHachi and ReadEsa then copy the saved held
 * count num onto their entries by position, and ReadFlower also builds collection-book rows.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;
using System.IO;


/// <summary>
/// Every reader is static and uses no instance state, so readers are called on the type. No reader
/// clears its target list first, so calling one twice adds its rows twice.
/// </summary>
public class CSVRead : MonoBehaviour
{

	/// <summary>
	/// Parses the banner table from text the caller supplies instead of a Resources asset; each row
	/// needs at least four fields, read as banner_number, banner_name, banner_icon, url.
	/// </summary>
	public static void ReadBunner(string csv){
 
		List<string[]> data = new List<string[]>();
		StringReader reader = new StringReader(csv);
 
		// ,で分割しつつ一行ずつ読み込み
		// リストに追加していく
		while (reader.Peek() > -1)
		{     string line = reader.ReadLine();
			// Split cuts at every comma with no quote handling, so a field cannot contain a comma;
			// one would shift later columns and could make int.Parse fail. This holds for every
			// reader below.
			data.Add(line.Split(','));
		}
 
		// Starts at 1 to skip the header row. A blank line splits into one empty field and ends
		// the loop, so nothing after the first blank row is read.
		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			BunnerData Bnr = new BunnerData();
			// int.Parse throws FormatException on a non-numeric field, which ends the read with
			// earlier rows already added to the list.
			Bnr.banner_number = int.Parse(data[i][0]);
			Bnr.banner_name = data[i][1];
			Bnr.banner_icon = data[i][2];
			Bnr.url = data[i][3];
                 

            CSVData.bunnerDataList.Add(Bnr);
		}

	}



	//メニュー
	public static void ReadMenu(){
		TextAsset csv;
		List<string[]> data = new List<string[]>();

		// Resources.Load takes a path relative to a Resources folder without the file extension;
		// when no TextAsset is found there csv is null and csv.text throws.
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


			// Rows need six fields: menu_number, menu_name, menu_txt01, menu_txt02, menu_icon,
			// url.
			MenuData Bnr = new MenuData();
			Bnr.menu_number = int.Parse(data[i][0]);
			Bnr.menu_name = data[i][1];
			Bnr.menu_txt01 = data[i][2];
			Bnr.menu_txt02 = data[i][3];
			Bnr.menu_icon = data[i][4];
			Bnr.url = data[i][5];


			CSVData.menuDataList.Add(Bnr);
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

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			CmData Bnr = new CmData();
			// Each cm row is three integer fields, in the order sponsor_lv, cm_point, cm_item001.
			Bnr.sponsor_lv = int.Parse(data[i][0]);
			Bnr.cm_point = int.Parse(data[i][1]);
			Bnr.cm_item001 = int.Parse(data[i][2]);


			CSVData.cmDataList.Add(Bnr);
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

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			MachineData Bnr = new MachineData();
			Bnr.machine_number = int.Parse(data[i][0]);
			Bnr.machine_name = data[i][1];
			Bnr.machine_effect = int.Parse(data[i][2]);
			Bnr.machine_cost = int.Parse(data[i][3]);


			CSVData.machineData.Add(Bnr);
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


			SKakinData Bnr = new SKakinData();
			Bnr.kakin_number = int.Parse(data[i][0]);
			Bnr.kakin_name = data[i][1];
			Bnr.kakin_cost = int.Parse(data[i][2]);
			Bnr.kakin_txt01 = data[i][3];
			Bnr.kakin_txt02 = data[i][4];


			CSVData.sKakinDataList.Add(Bnr);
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

		for (int i = 1; i <data.Count; i++)
		{
			if(data[i][0].Length == 0){
				break;
			}


			// Rows need eight fields. num is not a CSV column; it keeps its default until the
			// saved counts are copied in below.
			TaneData Bnr = new TaneData();
			Bnr.tane_number = int.Parse(data[i][0]);
			Bnr.tane_name = data[i][1];
			Bnr.tane_point = int.Parse(data[i][2]);
			Bnr.tane_type = int.Parse(data[i][3]);
			Bnr.tane_grade = int.Parse(data[i][4]);
			Bnr.tane_cost = int.Parse(data[i][5]);
			Bnr.tane_txt01 = data[i][6];
			Bnr.tane_txt02 = data[i][7];


			CSVData.taneDataList.Add(Bnr);
		}

		// When loadTaneData returns null every num stays at its default of 0. Otherwise saved
		// entry k is copied to table row k, so the saved list must follow the CSV row order and
		// hold at least as many entries.
		List<TaneData> all = CSVData.loadTaneData();

		for(int k = 0; k< CSVData.taneDataList.Count;k++){
			if(all!=null){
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


			FlowerData Bnr = new FlowerData();
			Bnr.flower_number = int.Parse(data[i][0]);
			Bnr.flower_name = data[i][1];
			// Fields are not read in column order: texts come from 12, 13 and 4, integers from 5
			// to 11, anime_rank from 17, and fields 2, 3 and 14 to 16 are skipped, so a row needs
			// at least 18 fields.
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
			// Starts each flower at 0 held so it stays 0 when no saved data exists; the copy below
			// overwrites it otherwise.
			Bnr.num = 0;


			CSVData.flowerDataList.Add(Bnr);
		}

		// Same positional restore as in ReadTane; it must run before the collection rows are built
		// so they pick up the saved counts.
		List<FlowerData> all = CSVData.loadFlowerData();

		for(int k = 0; k< CSVData.flowerDataList.Count;k++){
			if(all!=null){
				CSVData.flowerDataList[k].num = all[k].num;
			}
		}


		//スペック画面用
		// Packs flowers five to a collection-book row. For example, 20 flowers give rows 0 to 4, 5
		// to 9, 10 to 14 and 15 to 19. A count that is not a multiple of 5 makes i+1 to i+4
		// overrun on the last row.
		for(int i = 0; i < CSVData.flowerDataList.Count;i+=5){
			// Each cell stores flower_number and num for five consecutive flowers, in list order.
			ZukanCellData Zbnr = new ZukanCellData();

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
			CSVData.zukanCellDataList.Add(Zbnr);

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


			CSVData.waterDataList.Add(Bnr);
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


			CSVData.hachiDataList.Add(Bnr);
		}
		List<HachiData> all = CSVData.loadHachiData();
		for(int k = 0; k< CSVData.hachiDataList.Count;k++){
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
			Bnr.tips_number = int.Parse(data[i][0]);
			// Only field 1 is kept, so a tip is cut at its first comma: the row 3,Water daily, not
			// hourly gives tips_txt "Water daily".
			Bnr.tips_txt = data[i][1];


			CSVData.tipsDataList.Add(Bnr);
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


			// Each row pairs saibai_tane01 and saibai_tane02 with three flower numbers, each
			// followed by its rate field; rows need eight fields.
			saibai_flowertypeData Bnr = new saibai_flowertypeData();
			Bnr.saibai_tane01 = int.Parse(data[i][0]);
			Bnr.saibai_tane02 = int.Parse(data[i][1]);
			Bnr.saibai_flowerlist01 = int.Parse(data[i][2]);
			// InvariantCulture makes a dot the decimal separator on every device, so "0.25" gives
			// 0.25f even where the locale writes 0,25; the int fields still parse with the current
			// culture.
			Bnr.saibai_flowerlistrate01 = float.Parse(data[i][3], CultureInfo.InvariantCulture);
			Bnr.saibai_flowerlist02 = int.Parse(data[i][4]);
			Bnr.saibai_flowerlistrate02 = float.Parse(data[i][5], CultureInfo.InvariantCulture);
			Bnr.saibai_flowerlist03 = int.Parse(data[i][6]);
			Bnr.saibai_flowerlistrate03 = float.Parse(data[i][7], CultureInfo.InvariantCulture);


			CSVData.saibai_flowertypeDataList.Add(Bnr);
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


			CSVData.esaDataList.Add(Bnr);
		}

		List<EsaData> all = CSVData.loadEsaData();

		for(int k = 0; k< CSVData.esaDataList.Count;k++){
			if(all!=null){
				CSVData.esaDataList[k].num = all[k].num;
			}
		}
	}

	
	
}


/// <summary>
/// One row of the CSV/cm table as ReadCm fills it; unlike the other row types it has no held count
/// num.
/// </summary>
public class CmData
{
	public int sponsor_lv;
	public int cm_point;
	public int cm_item001;

}
