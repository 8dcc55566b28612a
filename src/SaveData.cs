/*
 * Keeps the player's progress in one serializable object, written to and read from
 * save/savedata.dat under Application.persistentDataPath as ASCII-encoded JSON. Init registers the
 * first instance as SaveData.Instance and, when GetOrCreateUUID has no UUID yet, treats the run as
 * the first launch: it creates a UUID, deletes every save file and passes the UUID to
 * AppLovinManager. Load writes a default file through InitData and Save when none exists, then
 * copies the parsed values into this object. Callers can therefore hold SaveData.Instance and see
 * loaded values without swapping references.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text;

/// <summary>
/// SaveData
/// </summary>
[System.Serializable]
public class SaveData
{
    /// <summary>
    /// Save writes this field with the rest, but Load does not copy it back, so it keeps whatever
    /// this object already held; Init reads the UUID into a local variable instead.
    /// </summary>
    [SerializeField]public string uuid;                                 //システムに保存
    [SerializeField]public int   neko_point;                            //金額
    [SerializeField]public int   sponsor_lv;                            //スポンサーレベル
    [SerializeField] public int num_n_mata;                             //ねこまた解除個数
    [SerializeField] public int num_t_mata;                             //とらまた解除個数
    [SerializeField] public int tukareFlag;                             //つかれた達成フラグ
    [SerializeField] public int mizuFlag;                               //みずやりアップグレードフラグ
    [SerializeField] public int shop_lv;                                //畑アップグレードフラグ
    [SerializeField] public int flowerIndex;                            //出現した種
    [SerializeField]public int flower_count;                           //花の数
    [SerializeField]public float Flower_Time;                           //花のフェード
    [SerializeField] public int Khachi;                                //課金カウント
    [SerializeField]public long flower_dt_Ticks;                        //花の整列
    [SerializeField]public long water_dt_Ticks;                         //水やり時間
    [SerializeField]public long kunsyou_dt_Ticks;                       //勲章取得時間
    /// <summary>
    /// JsonUtility stores this enum as its integer value; InitData starts it at s_idle.
    /// </summary>
    [SerializeField] public SaibaiZahyou02.State state;                 //現在の育成状態
    [SerializeField] public int water_Max;                              //水の数
    [SerializeField] public int fuusenFlag;                             //風船ビンゴ終了
    [SerializeField]public long tukare_dt_Ticks;                        //つかれた取得時間
    [SerializeField] public long dmdouga_dt_Ticks;                      //ドウガDM
    [SerializeField] public int premiumFlag;                            //収益金額判定フラグ
    [SerializeField] public int set_tane1;                              //収穫種ボックス
    [SerializeField] public int set_tane2;                              //収穫種ボックス
    [SerializeField] public int set_hachi;                              //収穫肥料ボックス
    [SerializeField] public int set_esa;                                //収穫餌ボックス

    public void Init()
    {
        UnityEngine.Debug.Log("SaveData Init");
        // Only the first object that calls Init becomes Instance; later calls on other objects
        // leave it unchanged.
        if (SaveData.Instance == null)
        {
            SaveData.Instance = this;
        }

        //savedata.datを作る前にUUIDを取得してしまうので
        //UUIDは判別用ファイルを作って書き込んで保持する
        string uuid = GetOrCreateUUID.getUUID();
        if (uuid == string.Empty)
        {
            // First launch: a new UUID is created and every save file is removed, so a later Load
            // finds no savedata.dat and rebuilds it from InitData defaults. The UUID then goes to
            // AppLovinManager.
            UnityEngine.Debug.Log("初回起動");
            //初回起動;
            uuid = GetOrCreateUUID.createUUID();
            //初回起動時はファイル削除しておく
            FileDelete();

            AppLovinManager.Instance.TrackEventRegist(uuid);
        }
    }

    /// <summary>
    /// Each of the seven files under persistentDataPath is checked with File.Exists before it is
    /// deleted, so any subset of them may be missing.
    /// </summary>
    public void FileDelete()
    {
        UnityEngine.Debug.Log("SaveData FileDelete");

        string fileName = "/save/savedata.dat";
        string fileNameRireki = "/save/RirekiData.dat";
        string fileNameflowerpoint = "/save/FlowerData.dat";
        string fileNameTane = "/save/TaneData.dat";
        string fileNameHachi = "/save/HachiData.dat";
        string fileNameEsa = "/save/EsaData.dat";
        string fileNameRireki2 = "/save/rerekidata.dat";

        //file地削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileName))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileName);
        }
        //履歴ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameRireki))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameRireki);
        }
        //花ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameflowerpoint))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameflowerpoint);
        }
        //種ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameTane))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameTane);
        }
        //肥料ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameHachi))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameHachi);
        }
        //餌ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameEsa))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameEsa);
        }
        //履歴ファイル削除
        if (System.IO.File.Exists(Application.persistentDataPath + fileNameRireki2))
        {
            System.IO.File.Delete(Application.persistentDataPath + fileNameRireki2);
        }
    
    }

    /// <summary>
    /// Sets only the fields listed; flowerIndex, flower_count, Flower_Time, Khachi, water_Max, uuid
    /// and every tick field keep whatever this object holds, which for a newly constructed object
    /// is 0 or null.
    /// </summary>
    public void InitData()
    {
        this.state = SaibaiZahyou02.State.s_idle;
        this.neko_point = 500;          //最初に500ポイントもらえる
        this.sponsor_lv = 1;
        this.num_n_mata = 0;
        this.num_t_mata = 0;
        this.tukareFlag = 0;
        this.mizuFlag = 0;
        this.shop_lv = 1;
        this.fuusenFlag = 0;
        this.premiumFlag = 0;
        this.set_tane1 = 1;
        this.set_tane2 = 1;
        this.set_hachi = 1;
        this.set_esa = 1;
    }

    public void Load()
    {
        UnityEngine.Debug.Log("SaveData Load " + Application.persistentDataPath);
        // Writing defaults first means the read below finds a file even on first launch, with
        // neko_point 500 and the levels at 1.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/save/savedata.dat"))
        {
            UnityEngine.Debug.Log("SaveData Load 初回ファイル作成");
            InitData();
            Save();
        }

        // Decoding uses ASCII to match Save. FromJson builds a separate SaveData, and its fields
        // are copied one by one into this object so that existing references see the loaded
        // values.
        byte[] bytes = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/save/savedata.dat");
        var jsonString = Encoding.ASCII.GetString(bytes);

        SaveData loadData = JsonUtility.FromJson<SaveData>(jsonString);

        this.neko_point = loadData.neko_point;
        this.sponsor_lv = loadData.sponsor_lv;
        this.num_n_mata = loadData.num_n_mata;
        this.num_t_mata = loadData.num_t_mata;
        this.tukareFlag = loadData.tukareFlag;
        this.mizuFlag = loadData.mizuFlag;
        this.shop_lv = loadData.shop_lv;
        this.flowerIndex = loadData.flowerIndex;
        this.flower_count = loadData.flower_count;
        this.Flower_Time = loadData.Flower_Time;
        this.Khachi = loadData.Khachi;
        this.flower_dt_Ticks = loadData.flower_dt_Ticks;
        this.water_dt_Ticks = loadData.water_dt_Ticks;
        this.kunsyou_dt_Ticks = loadData.kunsyou_dt_Ticks;
        this.state = loadData.state;
        this.water_Max = loadData.water_Max;
        this.fuusenFlag = loadData.fuusenFlag;
        this.tukare_dt_Ticks = loadData.tukare_dt_Ticks;
        this.dmdouga_dt_Ticks = loadData.dmdouga_dt_Ticks;
        this.premiumFlag = loadData.premiumFlag;
        this.set_tane1 = loadData.set_tane1;
        this.set_tane2 = loadData.set_tane2;
        this.set_hachi = loadData.set_hachi;
        this.set_esa = loadData.set_esa;
    }

    public void Save()
    {
        // ToJson includes every public and [SerializeField] field of this object, uuid included.
        // ASCII encoding turns any non-ASCII character into '?'.
        string jsonString = JsonUtility.ToJson(this);

        byte[] bytes = Encoding.ASCII.GetBytes(jsonString);

        // The whole file is replaced on each call, and the save directory under persistentDataPath
        // must already exist for the write to succeed.
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/save/savedata.dat", bytes);
    }

    /// <summary>
    /// Null until the first Init call sets it.
    /// </summary>
    static public SaveData Instance = null;
}
