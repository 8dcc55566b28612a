/*
 * Keeps one history record as JSON in save/rerekidata.dat under Application.persistentDataPath.
 * Load first calls Save when the file is absent, so a first run reads back this object's current
 * values, then parses the file and copies every field onto this object. Save writes this object's
 * JSON as ASCII bytes, replacing the file.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;


[Serializable]
public class RirekiData
{
	[SerializeField]public int flower;
	[SerializeField]public int tane01;
	[SerializeField]public int tane02;
	[SerializeField]public int hachi;
	[SerializeField]public int esa;
	[SerializeField]public int np;
	[SerializeField]public int[] atane = new int[3];

	public void Load() {
		Debug.Log("RirekiData Load");
		if(!File.Exists(Application.persistentDataPath + @"/save/rerekidata.dat")){
			//ファイルが無かったら初回用ファイルを作る

			Debug.Log("RirekiData Load 初回ファイル作成");
			this.Save ();
		}
		//セーブデータrerekidata.datを読み込む
		var file = File.ReadAllBytes (Application.persistentDataPath + @"/save/rerekidata.dat");
		// datはbyte[]型
		var dat = file;

		//取りだしたbyte[]型をstring型に変換する
		string data = Encoding.ASCII.GetString(dat);

		//RirekiDataにjsonを突っ込む
		RirekiData s = JsonUtility.FromJson<RirekiData>(data);
	
		this.flower = s.flower;
		this.tane01 = s.tane01;
		this.tane02 = s.tane02;
		this.hachi = s.hachi;
		this.esa = s.esa;
		this.np = s.np;
		this.atane = s.atane;
	}

	public void Save() {
		Debug.Log("RirekiData Save");
		
		//Rirekiデータの書き込み
		string str = JsonUtility.ToJson(this);

		byte[] dat = System.Text.Encoding.ASCII.GetBytes (str);
		// File.WriteAllBytes does not create folders, so the save folder must already exist.
		File.WriteAllBytes (Application.persistentDataPath + @"/save/rerekidata.dat", dat);
	}
}
