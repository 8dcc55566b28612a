/*
 * Holds game data in static lists and persists several of them as JSON files under
 * persistentDataPath/save. Each save method wraps its static list in Serialization<T>, since
 * JsonUtility cannot serialize a bare List, and writes the JSON as ASCII bytes. Each load method
 * first creates the file from the current static list if it is missing, sometimes after seeding
 * starting counts, then reads it back and returns a newly deserialized list without changing the
 * static one. The static lists therefore must be populated before a first-run load that seeds by
 * index, and the save folder must already exist for the writes to succeed.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

using System.Text;

[System.Serializable]
public class Serialization<T>
{
    /// <summary>
    /// Marked SerializeField so JsonUtility writes this private field; the JSON holds the items
    /// under the key target.
    /// </summary>
    [SerializeField] List<T> target;
    public Serialization(List<T> target) { this.target = target; }
    public List<T> ToList() { return target; }
}


public class CSVData
{
    /// <summary>
    /// These lists start empty; several loaders index into them on first run, so they need entries
    /// before that happens.
    /// </summary>
    public static List<FlowerData> flowerDataList = new List<FlowerData>();
    public static List<TaneData> taneDataList = new List<TaneData>();
    public static List<WaterData> waterDataList = new List<WaterData>();
    public static List<HachiData> hachiDataList = new List<HachiData>();
    public static List<TipsData> tipsDataList = new List<TipsData>();
    public static List<EsaData> esaDataList = new List<EsaData>();
    public static List<SKakinData> sKakinDataList = new List<SKakinData>();
    public static List<SNpShopData> sNpShopDataDataList = new List<SNpShopData>();
    public static List<CmData> cmDataList = new List<CmData>();
	public static List<MachineData> machineData = new List<MachineData>();
	public static List<saibai_flowertypeData> saibai_flowertypeDataList = new List<saibai_flowertypeData>();
    public static List<RirekiData> rirekiDataList = new List<RirekiData>();
	public static List<ZukanCellData> zukanCellDataList = new List<ZukanCellData>();
	public static List<MenuData> menuDataList = new List<MenuData>();
    public static List<BunnerData> bunnerDataList = new List<BunnerData>();


    public static List<RirekiData> loadRirekiData()
    {


        // First run: writing the current rirekiDataList guarantees the read below finds a file, so
        // an empty list round-trips to an empty result.
        if (!File.Exists(Application.persistentDataPath + "/save/RirekiData.dat"))
        {
            Debug.Log("loadRirekiData 初回ファイル作成");
            saveRirekiData();
        }


        byte[] b = File.ReadAllBytes(Application.persistentDataPath + "/save/RirekiData.dat");
        string s = Encoding.ASCII.GetString(b);

        // The result is a fresh list; callers must assign it to rirekiDataList themselves if they
        // want it shared.
        List<RirekiData> a_rirekiDataList= JsonUtility.FromJson<Serialization<RirekiData>>(s).ToList();


        return a_rirekiDataList;
    }

    public static void saveRirekiData()
    {
        string jsonString = JsonUtility.ToJson(new Serialization<RirekiData>(rirekiDataList));
        byte[] bytes = Encoding.ASCII.GetBytes(jsonString);
        // WriteAllBytes overwrites any existing file; it throws if the save folder does not exist.
        File.WriteAllBytes(Application.persistentDataPath + "/save/RirekiData.dat", bytes);
    }

	public static List<FlowerData> loadFlowerData()
	{


		if (!File.Exists(Application.persistentDataPath + "/save/FlowerData.dat"))
		{
			Debug.Log("loadFlowerData 初回ファイル作成");
			saveFlowerData();
		}


		byte[] b = File.ReadAllBytes(Application.persistentDataPath + "/save/FlowerData.dat");
		string s = Encoding.ASCII.GetString(b);

		List<FlowerData> a_flowerDataList = JsonUtility.FromJson<Serialization<FlowerData>>(s).ToList ();

		return a_flowerDataList;
	}

	public static void saveFlowerData()
	{
		string jsonString = JsonUtility.ToJson(new Serialization<FlowerData>(flowerDataList));
		byte[] bytes = Encoding.ASCII.GetBytes(jsonString);
		File.WriteAllBytes(Application.persistentDataPath + "/save/FlowerData.dat", bytes);
	}

	public static List<TaneData> loadTaneData()
	{


		if (!File.Exists(Application.persistentDataPath + "/save/TaneData.dat"))
		{
			Debug.Log("loadTaneData 初回ファイル作成");

			// Starting stock of 2 for the first three entries; taneDataList needs at least three
			// items here or indexing throws ArgumentOutOfRangeException.
			taneDataList [0].num = 2;
			taneDataList [1].num = 2;
			taneDataList [2].num = 2;

			saveTaneData();
		}


		byte[] b = File.ReadAllBytes(Application.persistentDataPath + "/save/TaneData.dat");
		string s = Encoding.ASCII.GetString(b);

		List<TaneData> a_taneDataList = JsonUtility.FromJson<Serialization<TaneData>>(s).ToList ();

		return a_taneDataList;
	}

	public static void saveTaneData()
	{
		string jsonString = JsonUtility.ToJson(new Serialization<TaneData>(taneDataList));
		byte[] bytes = Encoding.ASCII.GetBytes(jsonString);
		File.WriteAllBytes(Application.persistentDataPath + "/save/TaneData.dat", bytes);
	}

    public static List<HachiData> loadHachiData()
    {


		if (!File.Exists(Application.persistentDataPath + "/save/HachiData.dat"))
		{
			Debug.Log("loadHachiData 初回ファイル作成");

			// Starting stock of 1 for the first entry; needs a non-empty hachiDataList.
			hachiDataList [0].num = 1;

			saveHachiData();
		}


        byte[] b = File.ReadAllBytes(Application.persistentDataPath + "/save/HachiData.dat");
        string s = Encoding.ASCII.GetString(b);

        List<HachiData> a_hachiDataList = JsonUtility.FromJson<Serialization<HachiData>>(s).ToList ();

        return a_hachiDataList;
    }

    public static void saveHachiData()
    {
        string jsonString = JsonUtility.ToJson(new Serialization<HachiData>(hachiDataList));
        byte[] bytes = Encoding.ASCII.GetBytes(jsonString);
		File.WriteAllBytes(Application.persistentDataPath + "/save/HachiData.dat", bytes);
    }



	public static List<EsaData> loadEsaData()
	{



		if (!File.Exists(Application.persistentDataPath + "/save/EsaData.dat"))
		{
			Debug.Log("loadEsaData 初回ファイル作成");

			// Seeds entry 0 with 2 and entry 9 with 99, so esaDataList must hold at least ten
			// items.
			esaDataList [0].num = 2;
			esaDataList [9].num = 99;



			saveEsaData();
		}


		byte[] b = File.ReadAllBytes(Application.persistentDataPath + "/save/EsaData.dat");
		string s = Encoding.ASCII.GetString(b);

		List<EsaData> a_esaDataList = JsonUtility.FromJson<Serialization<EsaData>>(s).ToList ();

		return a_esaDataList;
	}

	public static void saveEsaData()
	{
		string jsonString = JsonUtility.ToJson(new Serialization<EsaData>(esaDataList));
		byte[] bytes = Encoding.ASCII.GetBytes(jsonString);
		File.WriteAllBytes(Application.persistentDataPath + "/save/EsaData.dat", bytes);
	}

	/// <summary>
	/// Fixed-size count arrays of 100 slots each, valid indexes 0 to 99, all starting at zero.
	/// </summary>
	public static int[] a_taneNum = new int[100];
	public static int[] a_esaNum = new int[100];
	public static int[] a_hachiNum = new int[100];
	public static int[] a_flowerNum = new int[100];

}
