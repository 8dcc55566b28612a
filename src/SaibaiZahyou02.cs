/*
 * Drives the plant-growing screen of a cat game, with a single shared instance kept in Instance.
 * Awake loads the CSV tables and the saved growing history and wires up the UI, and Start restores
 * whatever state was saved before the app closed. A growing run starts in saibai, which chooses a
 * rank, a flower type, a flower index and a growing time. startSaibai then timestamps the run,
 * starts the Water timers and moves to s_saibai. External timers report back through
 * syuukakuUpdate, waterUpdate, Saita and Kareta, and onClick_syuuKaku pays out points, adds seeds,
 * records history and refreshes the picture-book counts. Every state change goes through setState,
 * which saves SaveData.Instance and shows or hides the matching panels and buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using System.Collections.Generic;
using System;
using System.IO;
using UniRx;

public class SaibaiZahyou02 : MonoBehaviour {

	[SerializeField]
	private NpShop npShop;

	[SerializeField]
	private AudioClip cat1a;
	[SerializeField]
	private AudioClip cat1b;
	[SerializeField]
	private AudioClip cat3a;
	[SerializeField]
	private AudioClip cat3b;

	[SerializeField]
	private AudioClip s_doki;   //どきどきしーん
	[SerializeField]
	private AudioClip s_kare;   //枯れてる
	[SerializeField]
	private AudioClip s_lvup;   //咲いた時
	[SerializeField]
	private AudioClip s_pi;     //採種に使用
	[SerializeField]
	private AudioClip s_pirori; //ボタンクリック
	[SerializeField]
	private GameObject g_mugen;
	[SerializeField]
	private GameObject g_tukare;
	[SerializeField]
	private GameObject g_kunsyou;

	private List<AudioClip> audioClipList = new List<AudioClip>();

	/// <summary>
	/// Stays 0 until the first time SetActiveTgl runs with the object active; after that the click
	/// sound plays on each later activation.
	/// </summary>
	private int firstFlag = 0;          //起動後1

	/// <summary>
	/// Set in Awake, so any other script that reads it before this component's Awake runs gets
	/// null.
	/// </summary>
	public static SaibaiZahyou02 Instance;  //シングルトン

	[SerializeField]
	WindowZahyou windowZahyou;

	////////////////////////////////////
	// Scene
	////////////////////////////////////
	public static GameObject sample03;
	private Image sample03_image;

	////////////////////////////////////
    // window syuukaku
    ////////////////////////////////////
    public static GameObject p_saibaiset;
	public static GameObject p_kareru;
	public static GameObject p_tukare;
    public static GameObject text_left_25_2_tane01;
    public static GameObject text_left_25_2_tane02;
    public static GameObject text_left_25_2_hachi;
    public static GameObject text_left_25_2_esa;
    public static GameObject botton_midtop_saibairireki; 
    private Text text_left_25_2_tane01_text;
    private Text text_left_25_2_tane02_text;
    private Text text_left_25_2_hachi_text;
    private Text text_left_25_2_esa_text;
    public static GameObject botton_midbot_matatabi;
    public static GameObject botton_midbot_water;
    public static GameObject botton_midbot_saibaisuru;
    public static GameObject button_midbot_syuukakusuru;
    public static GameObject button_midbot_saibaityuu;
    private Button botton_midbot_matatabi_button;
    private Button botton_midbot_water_button;
    private Button botton_midbot_saibaisuru_button;
    private Button button_midbot_syuukakusuru_button;
    private Button button_midbot_saibaityuu_button;
    public ButtonController botton_midbot_saibaisuru_button_ct;
    public ButtonController button_midbot_syuukakusuru_button_ct;
    public static GameObject text_center_16_0_syuukakutaime;
    private Text text_center_16_0_syuukakuTime_text;
    public static GameObject text_center_16_0_hosuitime;
    private Text text_center_16_0_hosuitime_text;
    public static GameObject hosuibar;
    public static GameObject syuukakubar;
    private Image hosuibar_image;
    private Image syuukakubar_image;
    public static GameObject midbot_hukidasi;
    public static GameObject midbot_nekoasi;
	public static GameObject text_midbot_hukidasi_comment;   //さいばいそうち
    private Text text_midbot_hukidasi_comment_text;
    public static GameObject botton_midbot_nekoasi;
    private Button botton_midbot_nekoasi_botton;

    /// <summary>
    /// Seconds until the flower blooms: taken from the flower table in Ikuseiflower, then scaled
    /// down in CalcFlower_Time.
    /// </summary>
    private float Flower_Time;
    private int flower_counter;
    /// <summary>
    /// Number of seeds the harvest yields (1 to 3), set from the fertilizer in SaibaiFlowerRank and
    /// read by SaveRireki.
    /// </summary>
    private int flower_count;
    /// <summary>
    /// The next four fields hold the player's 1-based choices, stored by saibai; the table lookups
    /// subtract 1 from them.
    /// </summary>
    private int Ktane1;//栽培データ
    private int Ktane2;//栽培データ
    private int Khachi;//栽培データ
    private int Kesa;  //栽培データ
    private int Tt1;
    private int Tt2;
    private int tane_flag;  //タネがセットしてるかフラグ
    private int Tg;
    private int Tg1;
    private int Tg2;
    private int Tp1;
    private int Tp2;
    private int saibai_flowerrank;
    public int saibaiflowertype;
    public int saibaiflowertype1;
    public int saibaiflowertype2;
    public int saibaiflowertype3;
    private int Kwater;
    private int recovery_water;
    private int water;
    private float amount_hosui;
    private float amount_syukaku;

    //栽培履歴
    private int Tane_Type;
    public static GameObject cat001;
    private AudioSource cat001_Sound;

    // 栽培中の画像
    private Sprite sprite1;
    private Sprite sprite2;
    private Sprite sprite3;

    public int flowerIndex;
    public int flowerIndex1;
    public int flowerIndex2;
    public int flowerIndex3;

    private RirekiData rirekiData = new RirekiData();
    private SaveData sd = new SaveData();

    /// <summary>
    /// Counts harvests since the last rest; setTukare moves to the tired state once it passes 3,
    /// and it is zeroed by the tired or premium flags and after a rewarded video.
    /// </summary>
    public int saibaiCounter;

    public Toggle tgl;

    private int runSyuuKakuFlag;
    //栽培中に完了し、サイバイメニューフラグ降りてたら
    //再度サイバイメニューを起動したかフラグ

    private UniRx.Subject<int> timerSubject = new UniRx.Subject<int>();

    /// <summary>
    /// Exposes timerSubject to subscribers as a read-only observable.
    /// </summary>
    public UniRx.IObservable<int> OnTimeChanged { get { return timerSubject; } }

    private Coroutine retC ;  //アニメーションキャンセル
    private Coroutine retCwater;  //Waterキャンセル

    //栽培したフラワーを記憶
    public int Saibai_Flowerlist01;
    public int Saibai_Flowerlist02;
    public int Saibai_Flowerlist03;

    //きづきはじめた ネコのコメント
	private int commentCounter;  //表示したコメントをカウントする
	
    /// <summary>
    /// Unity message sent when the application is paused or resumed.
    /// </summary>
    void OnApplicationPause( bool pauseStatus ) {
    }

	/// <summary>
	/// Saves an expiry moment seven days from now as ticks; checkKunsyou compares against it.
	/// </summary>
	public void startKunsyou() {
		DateTime dt = DateTime.Now;

		DateTime ks = dt + new TimeSpan(7, 0, 0, 0);
		SaveData.Instance.kunsyou_dt_Ticks = ks.Ticks;
		SaveData.Instance.Save();
	}
	/// <summary>
	/// Turns off premium once the expiry saved by startKunsyou has passed. Ticks are 100-nanosecond
	/// units, so dividing by 1000, 1000 and then 10 (ten million in all) gives whole seconds left;
	/// e.g. 36,000,000,000 ticks becomes 3600 seconds. A negative result means the expiry is in the
	/// past.
	/// </summary>
	private void checkKunsyou() {
		if (SaveData.Instance.premiumFlag == 1) {
			long ksec = SaveData.Instance.kunsyou_dt_Ticks - DateTime.Now.Ticks;
			ksec /= 1000;
			ksec /= 1000;
			ksec /= 10;
			Debug.Log ("ksec  = " + ksec);
			if (ksec < 0) {
				SaveData.Instance.premiumFlag = 0;
				SaveData.Instance.Save ();
			}
		}
	}

    // タブがオンの時２がコールされる
    public void SetActiveTgl() {
        Debug.Log("SaibaiZahyou2 SetActiveTgl");

        if (this.gameObject.activeSelf)
        {
            Debug.Log("Active");
            //起動したては鳥のSEだが それ以降のタブ起動時はぴろりんSE
            if ( firstFlag == 1) {
                SoundController.Instance.play_pirori();
            }
            firstFlag = 1;
            tgl.interactable = false;
            start02();
        } else {
            tgl.interactable = true;
        }
    }

    /// <summary>
    /// Runs before Start and before any other method here, so every UI reference and CSV table used
    /// later must be set up in this method. The CSV tables are read first because start02, setState
    /// and the flower calculations index into CSVData lists.
    /// </summary>
    void Awake() {
        Debug.Log("SaibaiZahyou2 Awake");
        Instance = this;

        //初回ディレクトリ作成
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/save")) {
            Debug.Log("ディレクトリ初回ディレクトリ作成");
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/save");
        }

        sd.Init();
        sd.Load ();

        // The number of fixed introductory comments already shown is saved in PlayerPrefs, so that
        // sequence continues across restarts.
        commentCounter = PlayerPrefs.GetInt ("k_commentCounter", 0);

        CSVRead.ReadFlower();
        CSVRead.ReadTane();
        CSVRead.ReadWater();
        CSVRead.ReadHachi();
        CSVRead.ReadTips();
        CSVRead.Readsaibai_flowertype();
        CSVRead.ReadEsa();
        CSVRead.ReadKakin();
        CSVRead.ReadCm();
        CSVRead.ReadMachine();
        CSVRead.ReadMenu();

        //サイバイ履歴読み込み
        List<RirekiData> loadList = CSVData.loadRirekiData();
        CSVData.rirekiDataList.Clear();
        for (int i = 0; i < loadList.Count; i++) {
            CSVData.rirekiDataList.Add(loadList[i]);
        }

        audioClipList.Add(cat1a);
        audioClipList.Add(cat1b);
        audioClipList.Add(cat3a);
        audioClipList.Add(cat3b);

        // Scene
        sample03 = transform.Find("sample03.png").gameObject;
        sample03_image = sample03.GetComponent<Image>();
        cat001 = transform.Find("p_mid/cat001.png").gameObject;
        cat001_Sound = cat001.GetComponent<AudioSource>();

        //====================================================
        // 栽培中の画像
        //====================================================
        sprite1 = Resources.Load<Sprite>("PNG/sample01");
        sprite2 = Resources.Load<Sprite>("PNG/sample02");
        sprite3 = Resources.Load<Sprite>("PNG/sample03");

        p_saibaiset = transform.Find("p_mid/p_midtop/p_saibaiset").gameObject;
        p_kareru = transform.Find("p_kareru").gameObject;
        p_tukare = transform.Find("p_tukare").gameObject;

        text_left_25_2_tane01 = transform.Find("p_mid/p_midtop/p_saibaiset/text_center_25_2_tane01").gameObject;
        text_left_25_2_tane02 = transform.Find("p_mid/p_midtop/p_saibaiset/text_center_25_2_tane02").gameObject;
        text_left_25_2_hachi = transform.Find("p_mid/p_midtop/p_saibaiset/text_center_25_2_hachi").gameObject;
        text_left_25_2_esa = transform.Find("p_mid/p_midtop/p_saibaiset/text_center_25_2_esa").gameObject;

        syuukakubar = transform.Find("p_mid/p_midbot/p_syuukaku/syuukakubar.png").gameObject;
        text_center_16_0_syuukakutaime = transform.Find("p_mid/p_midbot/p_syuukaku/text_center_24_1_syuukakutaime").gameObject;
        midbot_nekoasi = transform.Find("p_mid/p_midbot/midbot_nekoasi.png").gameObject;
        midbot_hukidasi = transform.Find("p_mid/p_midbot/midbot_hukidasi.png").gameObject;
        text_midbot_hukidasi_comment = transform.Find("p_mid/p_midbot/text_midbot_hukidasi_comment").gameObject;
        hosuibar = transform.Find("p_mid/p_midbot/p_hosui/hosuibar.png").gameObject;

        botton_midbot_saibaisuru = transform.Find("p_mid/p_midbot/button_midbot_saibaisuru.png").gameObject;
        button_midbot_syuukakusuru = transform.Find("p_mid/p_midbot/button_midbot_syuukakusuru.png").gameObject;
        button_midbot_saibaityuu = transform.Find("p_mid/p_midbot/button_midbot_saibaityuu.png").gameObject;

        text_center_16_0_hosuitime = transform.Find("p_mid/p_midbot/p_hosui/text_center_24_1_hosuitime").gameObject;
        botton_midbot_matatabi = transform.Find("p_mid/p_midbot/button_midbot_matatabi.png").gameObject;
        botton_midbot_water = transform.Find("p_mid/p_midbot/button_midbot_water.png").gameObject;
        hosuibar = transform.Find("p_mid/p_midbot/p_hosui/hosuibar.png").gameObject;
        syuukakubar = transform.Find("p_mid/p_midbot/p_syuukaku/syuukakubar.png").gameObject;

        text_left_25_2_tane01_text = text_left_25_2_tane01.GetComponent<Text>();
        text_left_25_2_tane02_text = text_left_25_2_tane02.GetComponent<Text>();
        text_left_25_2_hachi_text = text_left_25_2_hachi.GetComponent<Text>();
        text_left_25_2_esa_text = text_left_25_2_esa.GetComponent<Text>();

        text_center_16_0_syuukakuTime_text = text_center_16_0_syuukakutaime.GetComponent<Text>();
        text_center_16_0_hosuitime_text = text_center_16_0_hosuitime.GetComponent<Text>();
        text_midbot_hukidasi_comment_text = text_midbot_hukidasi_comment.GetComponent<Text>();

        botton_midbot_matatabi_button = botton_midbot_matatabi.GetComponent<Button>();
        botton_midbot_water_button = botton_midbot_water.GetComponent<Button>();

        botton_midbot_saibaisuru_button = botton_midbot_saibaisuru.GetComponent<Button>();
        botton_midbot_saibaisuru_button_ct = botton_midbot_saibaisuru.GetComponent<ButtonController>();

        button_midbot_syuukakusuru_button = button_midbot_syuukakusuru.GetComponent<Button>();
        button_midbot_syuukakusuru_button_ct = button_midbot_syuukakusuru.GetComponent<ButtonController>();

        button_midbot_saibaityuu_button = button_midbot_saibaityuu.GetComponent<Button>();
        hosuibar_image = hosuibar.GetComponent<Image>();
        syuukakubar_image = syuukakubar.GetComponent<Image>();

        text_center_16_0_syuukakuTime_text.text = string.Empty;
        text_center_16_0_hosuitime_text.text = string.Empty;

        // ゲージの設定
        hosuibar_image.type = Image.Type.Filled;
        hosuibar_image.fillMethod = Image.FillMethod.Horizontal;
        hosuibar_image.fillOrigin = 0;
        hosuibar_image.fillAmount = 0.0f;
        
        syuukakubar_image.type = Image.Type.Filled;
        syuukakubar_image.fillMethod = Image.FillMethod.Horizontal;
        syuukakubar_image.fillOrigin = 0;
        syuukakubar_image.fillAmount = 0.0f;
        
        saibaiCounter = 0;

        firstFlag = 0;
    }

	/// <summary>
	/// Shows the tired, unlimited-water and premium badges to match the three saved flags.
	/// checkKunsyou runs before the premium badge is updated, so an expired premium is cleared
	/// first and its badge is hidden.
	/// </summary>
	private void updateFlag() {
		if (SaveData.Instance.tukareFlag == 1) {
			g_tukare.SetActive (true);
		} else {
			g_tukare.SetActive (false);
		}
		if (SaveData.Instance.mizuFlag == 1) {
			g_mugen.SetActive (true);
		} else {
			g_mugen.SetActive (false);
		}
		checkKunsyou ();
		if (SaveData.Instance.premiumFlag == 1) {
			g_kunsyou.SetActive (true);
		} else {
			g_kunsyou.SetActive (false);
		}
	}

    // タブを押した時のみ通る
    private void start02()  
    {
        // Runs each time the tab is opened. It copies the flower counts into the picture-book
        // rows, shows a comment and resets the coroutine handles. It then brings the display in
        // line with the saved state.
        Debug.Log("SaibaiZahyou2 start02");
        Debug.Log("tukareFlag=" + SaveData.Instance.tukareFlag);
        Debug.Log("mizuFlag=" + SaveData.Instance.mizuFlag);
        Debug.Log("premiumFlag=" + SaveData.Instance.premiumFlag);
        updateFlag ();

        // 図鑑を展開
        int c1 = 0;
        for (int i = 0; i < CSVData.flowerDataList.Count; i += 5) {
            CSVData.zukanCellDataList[c1].num1 = CSVData.flowerDataList[i + 0].num;
            CSVData.zukanCellDataList[c1].num2 = CSVData.flowerDataList[i + 1].num;
            CSVData.zukanCellDataList[c1].num3 = CSVData.flowerDataList[i + 2].num;
            CSVData.zukanCellDataList[c1].num4 = CSVData.flowerDataList[i + 3].num;
            CSVData.zukanCellDataList[c1].num5 = CSVData.flowerDataList[i + 4].num;
            c1++;
        }

        CommentHyouji();
        retC = null;
        retCwater = null;
        // Idle and an interrupted harvest animation both end up idle. Tired only clears when the
        // tired or premium flag is set; otherwise no state is set here. A finished harvest reloads
        // its history entry for the labels. Any other state is applied as saved.
        if (SaveData.Instance.state != State.s_saibai) { // サイバイ中でない時
            Debug.Log("SaibaiZahyou2 start02 栽培中でない");
            if (SaveData.Instance.state == State.s_idle) {
				setState (State.s_idle);
			} else if (SaveData.Instance.state == State.s_tukare) {
				//ツカレフラグを確認
				if (SaveData.Instance.tukareFlag == 1 || SaveData.Instance.premiumFlag == 1) {
					setState (State.s_idle);
				} 
			} else if (SaveData.Instance.state == State.s_syuuanime) {
				setState (State.s_idle);
			} else if (SaveData.Instance.state == State.s_syuukakku) {
                rirekiData.Load();
                updateSaibaiSet(rirekiData);
				setState (State.s_syuukakku);
			} else {
				setState(SaveData.Instance.state);
			}
        }
        else if (SaveData.Instance.state == State.s_saibai) {
            Debug.Log("SaibaiZahyou2 start02 栽培中");
            rirekiData.Load();
			updateSaibaiSet(rirekiData);
        }
    }

    //------------------------------------------------
    // 起動時，復帰時にコールされる．
    //------------------------------------------------
    void Start() {
        // Restores the saved session. The history entry and flowerIndex are read back first, so
        // the labels and later harvest use the flower of the run in progress.
        Debug.Log("SaibaiZahyou2 Start");
        Debug.Log("state=" + SaveData.Instance.state);

        rirekiData.Load();
        flowerIndex = SaveData.Instance.flowerIndex;
		updateSaibaiSet(rirekiData);

        // A saved growing run resumes its bloom timer. Tired either clears (when the tired or
        // premium flag is set) or restarts its rest timer. An interrupted animation returns to
        // idle. Other states show an empty harvest gauge and 00:00:00 through syuukakuUpdate(0,
        // 1).
        if (SaveData.Instance.state == State.s_saibai) {
			Water.Instance.StarFlower();
        } else if (SaveData.Instance.state == State.s_tukare) {
			if (SaveData.Instance.tukareFlag == 1 || SaveData.Instance.premiumFlag == 1) {
				setState (State.s_idle);
			} else {
				Tukare.Instance.tukareReStart ();
			}
        } else if (SaveData.Instance.state == State.s_syuuanime) {
			setState (State.s_idle);
        } else {
			Instance.syuukakuUpdate (0, 1);
		}

        // Only the growing, idle and finished-harvest states schedule the next balloon; the other
        // states skip this.
        if (SaveData.Instance.state == State.s_saibai) {//風船を栽培に
            Fuusen.Instance.setNextFuusen();
        } else if (SaveData.Instance.state == State.s_idle) {//風船を通常に
            Fuusen.Instance.setNextFuusen();
        } else if (SaveData.Instance.state == State.s_syuukakku) {//風船を収穫に
            Fuusen.Instance.setNextFuusen();
        }

		updateFlag ();
		CommentHyouji ();
		// Applies whatever state is saved at this point, which may already have been changed by
		// one of the setState calls above.
		setState (SaveData.Instance.state);
        this.gameObject.SetActive(true);

    }

    //------------------------------------------------
    // 状態を遷移
    //------------------------------------------------
    public enum State {
        s_idle,     		// 待機状態
        s_saibai,   		// 栽培中状態
        s_syuukakku,  		// 収穫完了状態
		s_tukare,			// 疲れている
		s_kareta,			// 枯れた状態
        s_syuuanime,      // 採種アニメ中
    }

    /// <summary>
    /// Saves the new state before anything else and tells NekoController about it together with the
    /// current flower and pot. It then shows only the buttons and panels for that state. The
    /// background sprite is sprite1 for idle, tired and withered, sprite2 while growing and sprite3
    /// once ready to harvest; during the harvest animation the sprite is left unchanged.
    /// </summary>
    public void setState(State s)
    {
        SaveData.Instance.state = s;
        SaveData.Instance.Save();


        NekoController.Instance.setState(s, flowerIndex, Khachi);
        switch (s)
        {
            case State.s_idle: // 待機状態
                botton_midbot_saibaisuru.SetActive(true);
                button_midbot_syuukakusuru.SetActive(false);
                button_midbot_saibaityuu.SetActive(false);
                botton_midbot_matatabi.SetActive(false);
                botton_midbot_water.SetActive(false);
                botton_midbot_matatabi_button.interactable = false;
                botton_midbot_water_button.interactable = false;

                p_saibaiset.SetActive(false);
                p_kareru.SetActive (false);
				p_tukare.SetActive (false);
                text_midbot_hukidasi_comment.SetActive(true);
                midbot_hukidasi.SetActive(true);
                midbot_nekoasi.SetActive(true);

                // 風船表示
                if (Fuusen.Instance.fuusenFlag == true) {
                    Fuusen.Instance.fuusenActive = true;
                    Fuusen.Instance.setFuusenActive();
                }

                sample03_image.sprite = sprite1;

                break;
            case State.s_saibai:   // 栽培中状態
                botton_midbot_saibaisuru.SetActive(false);
                button_midbot_syuukakusuru.SetActive(false);
                button_midbot_saibaityuu.SetActive(true);
                botton_midbot_matatabi.SetActive(true);
                botton_midbot_water.SetActive(true);
                botton_midbot_matatabi_button.interactable = true;
                botton_midbot_water_button.interactable = true;

                p_saibaiset.SetActive(true);
                p_kareru.SetActive (false);
				p_tukare.SetActive (false);

                sample03_image.sprite = sprite2;
                break;
            case State.s_syuukakku:  // 収穫完了状態
                botton_midbot_saibaisuru.SetActive(false);
                button_midbot_syuukakusuru.SetActive(true);
                button_midbot_saibaityuu.SetActive(false);
                botton_midbot_matatabi.SetActive(false);
                botton_midbot_water.SetActive(false);
                botton_midbot_matatabi_button.interactable = false;
                botton_midbot_water_button.interactable = false;

                p_saibaiset.SetActive(true);
                p_kareru.SetActive (false);
				p_tukare.SetActive (false);
                sample03_image.sprite = sprite3;
                break;
            case State.s_tukare:   // 疲れている状態
				Fuusen.Instance.fuusenFlag = false;
				Fuusen.Instance.fuusenActive = false;
				Fuusen.Instance.setFuusenActive ();

				botton_midbot_saibaisuru.SetActive(false);
                button_midbot_syuukakusuru.SetActive(false);
                button_midbot_saibaityuu.SetActive(false);
                botton_midbot_matatabi.SetActive(false);
                botton_midbot_water.SetActive(false);
                botton_midbot_matatabi_button.interactable = false;
                botton_midbot_water_button.interactable = false;

                p_saibaiset.SetActive(false);
                p_kareru.SetActive (false);
				p_tukare.SetActive (true);
                text_midbot_hukidasi_comment.SetActive(true);
                midbot_hukidasi.SetActive(true);
                midbot_nekoasi.SetActive(true);
                sample03_image.sprite = sprite1;
                break;
            case State.s_kareta:   // 枯れた状態
				SoundController.Instance.play_kare();

				Fuusen.Instance.fuusenFlag = false;
				Fuusen.Instance.fuusenActive = false;
				Fuusen.Instance.setFuusenActive ();

				botton_midbot_saibaisuru.SetActive(false);
                button_midbot_syuukakusuru.SetActive(false);
                button_midbot_saibaityuu.SetActive(false);
                botton_midbot_matatabi.SetActive(false);
                botton_midbot_water.SetActive(false);
                botton_midbot_matatabi_button.interactable = false;
                botton_midbot_water_button.interactable = false;

                p_saibaiset.SetActive(false);
                p_kareru.SetActive(true);
				p_tukare.SetActive (false);
                sample03_image.sprite = sprite1;
                break;
            case State.s_syuuanime:   // 採種アニメ中
				botton_midbot_saibaisuru.SetActive(false);
                button_midbot_syuukakusuru.SetActive(false);
                button_midbot_saibaityuu.SetActive(false);
                botton_midbot_matatabi.SetActive(false);
                botton_midbot_water.SetActive(false);
                botton_midbot_matatabi_button.interactable = false;
                botton_midbot_water_button.interactable = false;

                p_saibaiset.SetActive(false);
                p_kareru.SetActive(false);
				p_tukare.SetActive (false);
                //インジケータ文言非表示
                text_midbot_hukidasi_comment.SetActive(false);
                midbot_hukidasi.SetActive(false);
                midbot_nekoasi.SetActive(false);

                //風船非表示
                Fuusen.Instance.fuusenActive = false;
                Fuusen.Instance.setFuusenActive();
                break;
            default:
                break;
        }
    }

    //================================================
    // 栽培中画面の更新
    //================================================
    private void updateSaibaiSet(RirekiData r1) {
        if (r1 == null) {
            text_left_25_2_tane01_text.text = string.Empty;
            text_left_25_2_tane02_text.text = string.Empty;
            text_left_25_2_hachi_text.text = string.Empty;
            text_left_25_2_esa_text.text = string.Empty;

        } else {
			text_left_25_2_tane01_text.text = CSVData.taneDataList[r1.tane01].tane_name;
            text_left_25_2_tane02_text.text = CSVData.taneDataList[r1.tane02].tane_name;
            text_left_25_2_hachi_text.text = CSVData.hachiDataList[r1.hachi].hachi_name;
            text_left_25_2_esa_text.text = CSVData.esaDataList[r1.esa].esa_name;
        }
    }

    //================================================
    // 動画を再生を試す 
    //================================================
    private void dougaStart() {
        Debug.Log("dougaDelegate");
        AdFurikun.Instance.play(new AdFurikunOptions {
            finishedPlayingDelegate = () => {
                Debug.Log("finishedPlayingDelegate");
                setState(State.s_idle);
                saibaiCounter = 0;
            },
            failedPlayingDelegate = () => {
                Debug.Log("failedPlayingDelegate");
            }
        });
    }

    //================================================
    // ネコ画面がクリックされたとき
    //================================================
    public void onClick_neko()
    {
        Debug.Log("onClick_neko");
		if (SaveData.Instance.state == State.s_tukare || SaveData.Instance.state == State.s_kareta) {

		} else {
			SoundController.Instance.play_cat ();
			CommentHyouji ();
		}

    }

    //================================================
    // 収穫するがクリックされたとき
    //================================================
    public void onClick_syuuKaku() {
        Debug.Log("onClick_syuuKaku");

		setState(State.s_syuuanime);
        button_midbot_syuukakusuru_button_ct.interactableFlag = 0;
		SoundController.Instance.play_ta_da();

        int aniRank = CSVData.flowerDataList[rirekiData.flower].anime_rank; 
		HarvestController.Instance.startHarvest (aniRank);


        // Adds one to this flower's harvest count; reaching 1 means this is the first harvest,
        // which sends an achievement event named by the 1-based index, e.g. index 6 gives
        // "flower07".
        CSVData.flowerDataList[rirekiData.flower].num++;
		if(CSVData.flowerDataList [rirekiData.flower].num ==1) {
			string ev = string.Format("flower{0:D2}", rirekiData.flower +1 );
			AppLovinManager.Instance.TrackEventAchievement (ev);
		}
		string s1 = CSVData.flowerDataList [rirekiData.flower].flower_name;
        Debug.Log("flower_name = " + s1);

		s1 = CSVData.esaDataList[rirekiData.esa].esa_name;
		Debug.Log("esa_name = " + s1);
		float n_np;
		Debug.Log("rirekiData.esa = " + rirekiData.esa);
		// Point multiplier from the 0-based fertilizer index: 4 gives 1.2, 5 gives 1.5, and others
		// give 1.0. Premium doubles it. For example, flower_point 100 with index 5 and premium
		// gives 100 × 3.0 = 300, truncated to an int and capped at 999999 in the saved total.
		if (rirekiData.esa == 4) {
			n_np = 1.2f;
		} else if (rirekiData.esa == 5) {
			n_np = 1.5f;
		} else {
			n_np = 1.0f;
		}
		if (SaveData.Instance.premiumFlag == 1) {
			n_np = n_np * 2;
		}
		Debug.Log("n_np = " + n_np);

		float fp = CSVData.flowerDataList[rirekiData.flower].flower_point;

		fp = fp * n_np;
		Debug.Log("fp = " + fp);

		rirekiData.np = (int)fp;

		SaveData.Instance.neko_point += (int)fp;

		if (SaveData.Instance.neko_point > 999999) {
			SaveData.Instance.neko_point = 999999;
		}
		SaveData.Instance.Save ();
		
        // Sets rirekiData.flower and adds the harvested seeds to stock before the seed images and
        // history copy below read atane.
        SaveRireki();

        SyuukakuData sd = new SyuukakuData();

        // Each harvested seed slot becomes a resource path named from its 1-based index, e.g. seed
        // index 2 gives "PNG/kyoutuutane03"; slots of -1 become empty strings.
        if (rirekiData.atane[0] == -1) {
            sd.syuukakutane01 = string.Empty;
        } else {
            sd.syuukakutane01 = string.Format("PNG/kyoutuutane{0:D2}", rirekiData.atane[0] + 1);
        }

        if (rirekiData.atane[1] == -1) {
            sd.syuukakutane02 = string.Empty;
        } else {
            sd.syuukakutane02 = string.Format("PNG/kyoutuutane{0:D2}", rirekiData.atane[1] + 1);
        }
        if (rirekiData.atane[2] == -1) {
            sd.syuukakutane03 = string.Empty;
        } else {
            sd.syuukakutane03 = string.Format("PNG/kyoutuutane{0:D2}", rirekiData.atane[1] + 1);
        }

        sd.syuukakuflower01 = string.Format("PNG/kyoutuuflower{0:D2}", rirekiData.flower + 1);
        sd.np = rirekiData.np.ToString();

		string s2 = CSVData.flowerDataList [rirekiData.flower].flower_txt01;
		string s3 = CSVData.flowerDataList [rirekiData.flower].flower_txt02;
		sd.setumei01 = s2;
		sd.setumei02 = s3;
        windowZahyou.syuukaku.UpdateUI(sd);

        Debug.Log("rirekiData.flower = " + rirekiData.flower);
        Debug.Log("rirekiData.tane01 = " + rirekiData.tane01);
        Debug.Log("rirekiData.tane02 = " + rirekiData.tane02);

        // Copies the values into a new entry so the stored history does not share this object with
        // the next run; the list keeps only the 20 newest, dropping the oldest first.
        RirekiData rd = new RirekiData();
        rd.flower = rirekiData.flower;
        rd.tane01 = rirekiData.tane01;
        rd.tane02 = rirekiData.tane02;
        rd.hachi = rirekiData.hachi;
		rd.np = rirekiData.np;
		rd.esa = rirekiData.esa;
		rd.atane [0] = rirekiData.atane [0];
		rd.atane [1] = rirekiData.atane [1];
		rd.atane [2] = rirekiData.atane [2];
        CSVData.rirekiDataList.Add(rd);
        if (CSVData.rirekiDataList.Count > 20) {
            Debug.Log("先頭を削除");
            CSVData.rirekiDataList.RemoveAt(0);
        }
        CSVData.saveRirekiData();

        // 図鑑を更新
        int c2 = 0;
        for (int i = 0; i < CSVData.flowerDataList.Count; i += 5) {
            CSVData.zukanCellDataList[c2].num1 = CSVData.flowerDataList[i + 0].num;
            CSVData.zukanCellDataList[c2].num2 = CSVData.flowerDataList[i + 1].num;
            CSVData.zukanCellDataList[c2].num3 = CSVData.flowerDataList[i + 2].num;
            CSVData.zukanCellDataList[c2].num4 = CSVData.flowerDataList[i + 3].num;
            CSVData.zukanCellDataList[c2].num5 = CSVData.flowerDataList[i + 4].num;
            c2++;
        }
        CSVData.saveFlowerData();//採種回数をセーブ

        CSVData.saveTaneData(); // 採種したらタネの所持数値をセーブ

        // Counts this harvest toward tiredness unless the tired or premium flag is set, in which
        // case the counter stays at 0.
        saibaiCounter++;
		if (SaveData.Instance.tukareFlag == 1 || SaveData.Instance.premiumFlag == 1) {
			saibaiCounter = 0;
		}
		if (SaveData.Instance.premiumFlag == 1) {
			saibaiCounter = 0;
		}

        Debug.Log("saibaiCounter=" + saibaiCounter);
    }

    /// <summary>
    /// Turns the flower into its seed type (flower_tane is 1-based, so subtract 1), then fills the
    /// three seed slots and adds to stock according to flower_count. For example, a count of 2
    /// fills two slots, leaves the third at -1 and adds 2 seeds; any count other than 1 to 3 is
    /// treated like 1.
    /// </summary>
    private void SaveRireki() {
        Debug.Log("SaveRireki");
        rirekiData.flower = flowerIndex;

        int ttype = CSVData.flowerDataList[flowerIndex].flower_tane; 
        ttype = ttype - 1;


        Debug.Log("flower_count=" + flower_count);
        int numm1 = CSVData.taneDataList[ttype].num;
        Debug.Log("numm1=" + numm1);
        if (flower_count == 1) {
            rirekiData.atane[0] = ttype;
            rirekiData.atane[1] = -1;
            rirekiData.atane[2] = -1;
            CSVData.taneDataList[ttype].num += 1;
        } else if (flower_count == 2) {
            rirekiData.atane[0] = ttype;
            rirekiData.atane[1] = ttype;
            rirekiData.atane[2] = -1;
            CSVData.taneDataList[ttype].num += 2;
        } else if (flower_count == 3) {
            rirekiData.atane[0] = ttype;
            rirekiData.atane[1] = ttype;
            rirekiData.atane[2] = ttype;
            CSVData.taneDataList[ttype].num += 3;
        } else {
            rirekiData.atane[0] = ttype;
            rirekiData.atane[1] = -1;
            rirekiData.atane[2] = -1;
            CSVData.taneDataList[ttype].num += 1;
        }
        numm1 = CSVData.taneDataList[ttype].num;
        Debug.Log("numm2=" + numm1);
    }

    /// <summary>
    /// Called after a harvest: more than three counted harvests, e.g. the fourth, moves to the
    /// tired state and starts its timer; otherwise the screen goes back to idle.
    /// </summary>
    public void setTukare() {
        if (saibaiCounter > 3) {
            setState(State.s_tukare);
            Tukare.Instance.tukareStart();
        } else {
            setState(State.s_idle);
        }
    }

    //================================================
    // 枯れたの戻る
    //================================================
    public void onClick_kareru_back() {
        Debug.Log("onClick_kareru_bac");
        setState(State.s_idle);
    }

    public void showSyuukaku() {
        windowZahyou.setState(WindowZahyou.PWindow.p_syuukaku);
    }
    //================================================
    // さいばいウィンドウをクローズ
    //================================================
    public void onClick_close() {
        Debug.Log("onClick_close");
		SoundController.Instance.play_pirori ();
        windowZahyou.setState(WindowZahyou.PWindow.p_non);
        setState(State.s_idle);
    }

    //================================================
    // さいばいするボタンが押された
    //================================================
    public void onClick_SaiBaiSuru01() {
        Debug.Log("onClick_SaiBaiSuru01");
		SoundController.Instance.play_pirori ();
        windowZahyou.setState(WindowZahyou.PWindow.p_saibaiset);

    }

    //================================================
    // さいばいりれき
    //================================================
    public void onClick_saibaiRireki() {
        Debug.Log("onClick_saibaiRireki");
		SoundController.Instance.play_pirori ();
        windowZahyou.setState(WindowZahyou.PWindow.p_saibairireki);
    }

    //================================================
    // まだたびウィンドウ
    //================================================
    public void onClick_Matatabi() {
        Debug.Log("onClick_Matatabi");
		SoundController.Instance.play_pirori ();
        windowZahyou.setState(WindowZahyou.PWindow.p_matatabiwindow);
    }

    //================================================
    // 水ウィンドウ
    //================================================
    public void onClick_Mizu() {
        Debug.Log("onClick_Mizu");
		SoundController.Instance.play_pirori ();
        windowZahyou.setState(WindowZahyou.PWindow.p_hosuiwindow);
    }

    /// <summary>
    /// Runs saibai 1000 times with random choices. Random.Range's int upper bound is exclusive, so
    /// seeds are 1 to 12, fertilizer 1 to 8 and pot 1 to 7.
    /// </summary>
    private void test_saibai() {
        Debug.Log("test_saibai");
        for (int i = 0; i < 1000; i++) {
            Debug.Log("test_saibai " + i);
            int ktane1 = UnityEngine.Random.Range (1, 13);
            int ktane2 = UnityEngine.Random.Range (1, 13);
            int Kesa = UnityEngine.Random.Range (1, 9);
            int Khachi = UnityEngine.Random.Range (1, 8);
            saibai (ktane1, ktane2, Kesa, Khachi);
        }
    }


    /// <summary>
    /// Stores the 1-based choices for the rank and time calculations, and their 0-based forms in
    /// the history entry, then runs the calculation chain. It does not start timers or change
    /// state; startSaibai does that.
    /// </summary>
    public void saibai(int tane1, int tane2, int esa, int hachi) {
        tane_flag = 1;
        Ktane1 = tane1;
        Ktane2 = tane2;
        Khachi = hachi;
        Kesa = esa;
        Kwater = 1; // 栽培支援サービスを受けられているかフラグ 1 基本栽培法
        rirekiData.tane01 = tane1 - 1;
        rirekiData.tane02 = tane2 - 1;
        rirekiData.hachi = hachi - 1;
        rirekiData.esa = esa - 1;
        // Sets the stock of the fertilizer at index 9 to 99 on each run.
        CSVData.esaDataList[9].num = 99;

        Saibai_Start_ButtonOn();

    }

    //================================================
    // 栽培スタート
    //================================================
    public void Saibai_Start_ButtonOn() {
        SaibaiFlowerRank();
        SaibaiFlowerType();
        Ikuseiflower();
        CalcFlower_Time();
    }
    /// <summary>
    /// Commits the run prepared by saibai. It saves the history entry and both start timestamps
    /// plus the chosen flower, seed count and pot, so Start can resume after a restart. It then
    /// starts the water and bloom timers and enters the growing state.
    /// </summary>
    public void startSaibai() {
        Debug.Log("startSaibai");
        rirekiData.Save();
        updateSaibaiSet(rirekiData);

        Debug.Log("Flower_Time=" + Flower_Time);
        SaveData.Instance.Flower_Time = Flower_Time;
        SaveData.Instance.water_dt_Ticks = DateTime.Now.Ticks; //水を撒いた時間を記録

        SaveData.Instance.flower_dt_Ticks = DateTime.Now.Ticks;//栽培を開始した時間を記録

        SaveData.Instance.flowerIndex = flowerIndex;
        SaveData.Instance.flower_count = flower_count;
        SaveData.Instance.Khachi = Khachi;

        SaveData.Instance.Save();

        Water.Instance.startWater(Khachi);
        Water.Instance.StarFlower((int)Flower_Time);

        setState(State.s_saibai);
    }

    /// <summary>
    /// The rank uses the higher of the two seed grades. Grade 1 adds both seeds' points; grades 2
    /// to 6 use fixed ranks, and any other grade falls back to 12. Fertilizer 1 gives two seeds,
    /// fertilizer 2 gives three, and anything else gives one.
    /// </summary>
    public void SaibaiFlowerRank() {
        Tg1 = CSVData.taneDataList[Ktane1 - 1].tane_grade;
        Tg2 = CSVData.taneDataList[Ktane2 - 1].tane_grade;
        if (Tg1 > Tg2 || Tg1 == Tg2) {
            Tg = Tg1;
        } else if (Tg1 < Tg2) {
            Tg = Tg2;
        }

        Tp1 = CSVData.taneDataList[Ktane1 - 1].tane_point;
        Tp2 = CSVData.taneDataList[Ktane2 - 1].tane_point;
        if (Tg == 1) {
            saibai_flowerrank = Tp1 + Tp2;

        } else if (Tg == 2) {
            saibai_flowerrank = 24;

        } else if (Tg == 3) {
            saibai_flowerrank = 24;

        } else if (Tg == 4) {
            saibai_flowerrank = 36;

        } else if (Tg == 5) {
            saibai_flowerrank = 48;

        } else if (Tg == 6) {
            saibai_flowerrank = 72;

        } else {
            Debug.Log("Tg エラー ///");
            saibai_flowerrank = 12;
        }


        if (Kesa == 1) {
            flower_count = 2;
        } else if (Kesa == 2) {
            flower_count = 3;
        } else {
            flower_count = 1;
        }




        // Only grade 1 is boosted further: fertilizer 3 doubles and 4 triples, pot 8 doubles again
        // after either, and pot 3 multiplies by 1.5, truncated. For example, points 5 + 7 = 12,
        // fertilizer 4 gives 36, and pot 3 gives 54.
        if (Tg == 1) {
            if (Kesa == 3) { //追肥1
                saibai_flowerrank = saibai_flowerrank * 2;
                if (Khachi == 8) {
                    saibai_flowerrank = saibai_flowerrank * 2;
                }
            } else if (Kesa == 4) {//追肥2
                saibai_flowerrank = saibai_flowerrank * 3;
                if (Khachi == 8) {
                    saibai_flowerrank = saibai_flowerrank * 2;
                }
            }

            if (Khachi == 3) {
                float a;
                a = saibai_flowerrank * 1.5f;
                saibai_flowerrank = (int)a;
            }


        }
    }

    /// <summary>
    /// Selects the flower type from the table row for this seed pair, as row = (seed1 − 1) + (seed2
    /// − 1) × 13; e.g. seeds 3 and 2 give row 2 + 13 = 15. The row holds three candidates with
    /// rates.
    /// </summary>
    public void SaibaiFlowerType() {
        Tt1 = CSVData.taneDataList[Ktane1 - 1].tane_type;
        Tt2 = CSVData.taneDataList[Ktane2 - 1].tane_type;//共通タネの場合は、キー値が10超える
        int c1, c2;
        float a1, a2, a3;
        int rt1, rt2, rt3;

        int bunno;
        int x = 13;
        c1 = Ktane1 - 1; //共通タネの場合は、追加することにした★
        c2 = Ktane2 - 1;//共通タネの場合は、追加することにした★
        bunno = c1 + (c2 * x);

        Saibai_Flowerlist01 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlist01;
        Saibai_Flowerlist02 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlist02;
        Saibai_Flowerlist03 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlist03;

        a1 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlistrate01;
        a2 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlistrate02;
        a3 = CSVData.saibai_flowertypeDataList[bunno].saibai_flowerlistrate03;

        // Each rate × 100 becomes that many copies in a pool, and a uniform pick from the filled
        // part follows the rates. For example, 0.6/0.3/0.1 gives about 60/30/10 entries. The three
        // counts together may not exceed the 200 slots.
        rt1 = (int)(a1 * 100);
        rt2 = (int)(a2 * 100);
        rt3 = (int)(a3 * 100);
        int[] result = new int[200];
        int nn = 0;
        for (int i = 0; i < rt1; i++) {
            result[nn++] = Saibai_Flowerlist01;
        }
        for (int i = 0; i < rt2; i++) {
            result[nn++] = Saibai_Flowerlist02;
        }
        for (int i = 0; i < rt3; i++) {
            result[nn++] = Saibai_Flowerlist03;
        }

        int random=UnityEngine.Random.Range(0,nn);
        saibaiflowertype = result[random];
        saibaiflowertype1 = Saibai_Flowerlist01;
        saibaiflowertype2 = Saibai_Flowerlist02;
        saibaiflowertype3 = Saibai_Flowerlist03;


        // A pick of 0 is replaced by a random type from 1 to 7.
        if (saibaiflowertype == 0) {//もし0だったら
            saibaiflowertype = UnityEngine.Random.Range(1, 8);
        }

    }

    /// <summary>
    /// Maps the rank to a tier (≤12 → 0, ≤24 → 1, ≤36 → 2, ≤48 → 3, higher → 4). Then flowerIndex =
    /// tier × 8 + type − 1; e.g. rank 30 and type 3 give 2 × 8 + 2 = 18. The three candidate
    /// indexes are computed the same way, and the chosen flower's table time is stored.
    /// </summary>
    public void Ikuseiflower() {//最終的に使う花の番号を格納
        int Flowerpoint;
        if (saibai_flowerrank <= 12) {
            Flowerpoint = 0;
        } else if (saibai_flowerrank <= 24) {
            Flowerpoint = 1;
        } else if (saibai_flowerrank <= 36) {
            Flowerpoint = 2;
        } else if (saibai_flowerrank <= 48) {
            Flowerpoint = 3;
        } else if (saibai_flowerrank <= 72) {
            Flowerpoint = 4;
        } else {
            Flowerpoint = 4;
        }



        flowerIndex = Flowerpoint * 8 + saibaiflowertype - 1;
        flowerIndex1 = Flowerpoint * 8 + saibaiflowertype1 - 1;
        flowerIndex2 = Flowerpoint * 8 + saibaiflowertype2 - 1;
        flowerIndex3 = Flowerpoint * 8 + saibaiflowertype3 - 1;
        Flower_Time = CSVData.flowerDataList[flowerIndex].flower_time;
        //花が咲くまでの時間

    }

    //栽培機械によって、時間がいくらかかるかを計算するところ
    private void CalcFlower_Time() {
        //栽培機械による短縮
        if (Khachi == 5) {//計量型給水機
            Flower_Time = Flower_Time * 0.8f;
        } else if (Khachi == 6) {//底面給水型
            Flower_Time = Flower_Time * 0.7f;
        } else if (Khachi == 7) {//全自動栽培機
            Flower_Time = Flower_Time * 0.5f;
        }

        //肥料による短縮
        if (Kesa == 7) {//即効性の化学肥料
            Flower_Time = Flower_Time * 0.8f;
        } else if (Kesa == 8) {//微生物配合の肥料
            Flower_Time = Flower_Time * 0.7f;
        } else if (Kesa == 9) {//特選肥料
            Flower_Time = Flower_Time * 0.5f;
        }

        // プレミアム会員だったら栽培時間半分
        if (SaveData.Instance.premiumFlag == 1) {
            Flower_Time = Flower_Time / 2.0f;
        }
    }

    /// <summary>
    /// Fills the harvest gauge with fcounter / ftime and shows fcounter seconds as HH:MM:SS; e.g.
    /// 3725 gives 01:02:05.
    /// </summary>
    public void syuukakuUpdate(int fcounter, int ftime) {
        // 収穫ゲージ
        float fillAmount = (float)fcounter / (float)ftime;
        syuukakubar_image.fillAmount = fillAmount;
        // 残り時間
        int h, m, s;
        h = fcounter / 3600;
        m = (fcounter % 3600) / 60;  // 時間の余りを60で割ると分が求まる。
        s = (fcounter % 3600) % 60;  // 時間の余りの余りが秒を求まる。
        text_center_16_0_syuukakuTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);

    }


    /// <summary>
    /// Fills the water gauge with water_counter / water_Max, but shows the sum of the water and
    /// machine counters as the remaining time; e.g. 3000 + 600 gives 01:00:00.
    /// </summary>
    public void waterUpdate(int water_counter, int machine_counter, int water_Max) {
        // 残量ゲージ
        float fillAmount = (float)water_counter / (float)water_Max;
        hosuibar_image.fillAmount = fillAmount;
        // 残り時間
        int h, m, s;
        int d1 = (water_counter + machine_counter);
        h = (d1) / 3600;
        m = ((d1) % 3600) / 60;  // 時間の余りを60で割ると分が求まる。
        s = ((d1) % 3600) % 60;  // 時間の余りの余りが秒を求まる。
        text_center_16_0_hosuitime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);

    }

    /// <summary>
    /// Called when the bloom timer ends: moves to the ready-to-harvest state and saves the chosen
    /// flower into the history entry that onClick_syuuKaku reads.
    /// </summary>
    public void Saita() {
        Debug.Log("Saita");
        Debug.Log("flowerIndex=" + flowerIndex);
        setState(State.s_syuukakku);
        rirekiData.flower = flowerIndex;
        rirekiData.Save();

    }

    /// <summary>
    /// Called when the plant withers: empties both gauges, zeroes their time texts and enters the
    /// withered state.
    /// </summary>
    public void Kareta() {
        Debug.Log("Kareta");
        syuukakubar_image.fillAmount = 0.0f;
        hosuibar_image.fillAmount = 0.0f;
        text_center_16_0_hosuitime_text.text = string.Format("");
        text_center_16_0_hosuitime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);
        text_center_16_0_syuukakuTime_text.text = string.Format("{0:D2}:{1:D2}", 0, 0);
        
        setState(State.s_kareta);
    }

    public void OnNekoBachiClicked() {
        cat001_Sound.Play();
    }

    public void Onbotton_midbot_nekoasi_bottonClicked() {
        CommentHyouji();
    }

    /// <summary>
    /// The first six calls show tips 0 to 5 in order and save the progress. Later calls show a
    /// random tip from index 6 up; e.g. with 20 tips, Next(14) + 6 gives 6 to 19. That random
    /// branch needs more than six tips in the table.
    /// </summary>
    private void CommentHyouji() {
		int r = 0;
		if (commentCounter < 6) {
			r = commentCounter;
			commentCounter += 1;
			PlayerPrefs.SetInt ("k_commentCounter", commentCounter);
		} else {
			int arrayCount = CSVData.tipsDataList.Count;
			arrayCount = arrayCount - 6;
			System.Random rnd = new System.Random();
			r = rnd.Next(arrayCount) + 6;
			text_midbot_hukidasi_comment_text.text = string.Format("{0}", CSVData.tipsDataList[r].tips_txt);
		}
		text_midbot_hukidasi_comment_text.text = string.Format("{0}", CSVData.tipsDataList[r].tips_txt);
    }




    // Update is called once per frame
    void Update() {
    }
}
