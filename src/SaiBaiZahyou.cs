/*
 * Runs a flower-growing screen in Unity: it loads the CSV tables, caches the UI parts found under
 * its own transform, and keeps growth, water and wilt timers in coroutines whose counts Update
 * copies into the texts each frame. A planting goes from saibai to Saibai_Start_ButtonOn, which
 * stops old coroutines, takes a rank and a weighted-random flower type from the seed rows, then
 * starts the growth countdown (Flower) and the water drain (WaterGensyou with WaterGensyou_time).
 * The int tane_flag ties these together: Flower sets it to 0 at bloom, Update moves it between 1
 * and 2 as water runs out or comes back, and Syukaku harvests only at 0. Button handlers either
 * switch panels through windowZahyou.setState or change water, growth time or the tip text
 * directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SaibaiZahyou : MonoBehaviour {
    /// <summary>
    /// Set in the Inspector; the four panel handlers call its setState, so it must be assigned
    /// before any of them is clicked.
    /// </summary>
    [SerializeField]
    private WindowZahyou windowZahyou;
    
    /// <summary>
    /// Static, so all instances share these references and the latest Awake overwrites them; other
    /// scripts can reach these UI parts without a reference to this component.
    /// </summary>
    public static GameObject staminabar;			
    public static GameObject text_center_16_0_staminatime;
    public static GameObject text_center_16_1_stamina;
	
	public static GameObject tane01;
    public static GameObject tane02;
    public static GameObject hachi01;
    public static GameObject esa01;
	
    public static GameObject text_left_25_2_tane01;
    public static GameObject text_left_25_2_tane02;
    public static GameObject text_left_25_2_hachi;	
    public static GameObject text_left_25_2_esa;	
		
	public static GameObject botton_midtop_dougakaihuku;			
	public static GameObject botton_midtop_kakinmaxup;		
	public static GameObject botton_midtop_kakinkaihuku;		
	public static GameObject botton_midtop_saibairireki;			
	public static GameObject botton_midbot_matatabi;					
	public static GameObject botton_midbot_water;			
	public static GameObject botton_midbot_saibaisuru;			
	
	public static GameObject text_center_16_0_syuukakutaime;			
	public static GameObject text_syukaku_kakunin;			
	public static GameObject text_center_22_1_hosui; 			
	public static GameObject text_center_16_0_hosuitime;			
	public static GameObject text_flowertodie_time;		

    public static GameObject hosuibar;		
    public static GameObject syuukakubar;		
	
	public static GameObject text_midbot_hukidasi_comment;
	private Text text_midbot_hukidasi_comment_text;
	
	public static GameObject botton_midbot_nekoasi;	
	private Button botton_midbot_nekoasi_botton;	

    //テキスト要素変数
    private Text text_center_16_0_staminatime_text;
    private Text text_center_16_1_stamina_text;

    private Text text_left_25_2_tane01_text;
    private Text text_left_25_2_tane02_text;
    private Text text_left_25_2_hachi_text;
    private Text text_left_25_2_esa_text;
		
	private Text text_center_16_0_syuukakutaime_text;
	private Text text_center_16_0_hosuitime_text;
	private Text text_center_22_1_hosui_text;
	private Text text_flowertodie_time_text;
	private Text text_syukaku_kakunin_text;

    //画像要素変数
    private Image hosuibar_image;
    private Image syuukakubar_image;		

    
    //ボタン要素変数
    private Button botton_midtop_dougakaihuku_button;
    private Button botton_midtop_kakinmaxup_button;
    private Button botton_midtop_kakinkaihuku_button;
    private Button botton_midtop_saibairireki_button;
    private Button botton_midbot_water_button;
    private Button botton_midbot_saibaisuru_button;
    

	//栽培設定シーンから受け取る値の変数
	private int Ktane1;		//tane_numberの値を受け取る変数
	private int Ktane2;		//tane_numberの値を受け取る変数
	private int Khachi;          //hachi_numberの値を受け取る変数
	private int Kesa;           //esa_numberの値を受け取る変数
	private int Tt1;            //種1のtane_typeの値を受け取る変数
	private int Tt2;            //種2のtane_typeの値を受け取る変数
	
    //Ktane_flag専用の値を受け取る変数
    private int tane_flag = -1;		//種を植えた時と収穫した時に変更される値
    
    //ランクを計算するのに使う変数
    private int Tg;
    private int Tg1;
    private int Tg2;
    private int Tp1;
    private int Tp2;
    private int saibai_flowerrank;	//栽培した花のランクを決める変数
	
	//タイプを決めるのに使う変数
    private int saibaiflowertype;	//栽培した花のタイプを決める変数
		
    //育成タイマー
	private float Flower_Time;		//花が育つ時間
    /// <summary>
    /// Seconds left until bloom; Flower counts it down, Matatabi halves it, and Update shows it
    /// while it is above zero.
    /// </summary>
    private int counter;	//IEnumerator Flowerメソッドで使うカウンター
		
	//水やりの変数
    private int Kwater;         //water_numberの値を受け取る変数
    private int recovery_water; //hoiku_water
    /// <summary>
    /// Water units left; WaterGensyou removes one unit per 60 seconds, so water_counter = water *
    /// 60 is the same amount in seconds and is recomputed wherever water is changed.
    /// </summary>
    private int water;
    /// <summary>
    /// Pot capacity from hachiDataList, set in Saibai_Start_ButtonOn before either drain coroutine
    /// starts; every water bar share is a fraction of it.
    /// </summary>
    private int water_Max;
    private int water_counter;  //IEnumerator WaterGensyou_timeメソッドで使うカウンター

    //花が枯れるまでのタイムカウンター
    private int flowertodie_time;

	//バーの変数
    private float amount_hosui;
    private float amount_syukaku;
	
	
	//収穫した花のタイプ変数
	private int Tane_Type;	//saibai_flowertypeを決めるのに使う変数
		
	//SE
    public static GameObject cat001;		
    private AudioSource cat001_Sound;
	
	
    private void Awake() {
        Debug.Log("SaibaiZahyou Awake");
		
        //花のデータリスト読み込み
        CSVRead.ReadFlower();
        CSVRead.ReadTane();
        CSVRead.ReadWater();
		CSVRead.ReadHachi();
		CSVRead.ReadTips();
        CSVRead.Readsaibai_flowertype();

        //効果音
        cat001 = this.transform.Find("p_mid/cat001.png").gameObject;
        Debug.Log("name=" + cat001.name);

		
       //画面部品
        botton_midtop_dougakaihuku =this.transform.Find("p_mid/p_midtop/botton_midtop_dougakaihuku.png").gameObject;
        Debug.Log("name=" + botton_midtop_dougakaihuku.name);
		botton_midtop_kakinmaxup =this.transform.Find("p_mid/p_midtop/botton_midtop_kakinmaxup.png").gameObject;
        Debug.Log("name=" + botton_midtop_kakinmaxup.name);
        botton_midtop_kakinkaihuku =this.transform.Find("p_mid/p_midtop/botton_midtop_kakinkaihuku.png").gameObject;
        Debug.Log("name=" + botton_midtop_kakinkaihuku.name);
        botton_midtop_saibairireki =this.transform.Find("p_mid/p_midtop/botton_midtop_saibairireki.png").gameObject;
        Debug.Log("name=" + botton_midtop_saibairireki.name);
        staminabar =this.transform.Find("p_mid/p_midtop/p_stamina/staminabar.png").gameObject;
        Debug.Log("name=" + staminabar.name);
        text_center_16_0_staminatime =this.transform.Find("p_mid/p_midtop/p_stamina/text_center_16_0_staminatime").gameObject;
        Debug.Log("name=" + text_center_16_0_staminatime.name);
        text_center_16_1_stamina =this.transform.Find("p_mid/p_midtop/p_stamina/text_center_16_1_stamina").gameObject;
        Debug.Log("name=" + text_center_16_1_stamina.name);
        tane01 =this.transform.Find("p_mid/p_midtop/p_saibaiset/tane01.png").gameObject;
        Debug.Log("name=" + tane01.name);
        tane02 =this.transform.Find("p_mid/p_midtop/p_saibaiset/tane02.png").gameObject;
        Debug.Log("name=" + tane02.name);
        hachi01 =this.transform.Find("p_mid/p_midtop/p_saibaiset/hachi01.png").gameObject;
        Debug.Log("name=" + hachi01.name);
        esa01 =this.transform.Find("p_mid/p_midtop/p_saibaiset/esa01.png").gameObject;
        Debug.Log("name=" + esa01.name);
        text_left_25_2_tane01 =this.transform.Find("p_mid/p_midtop/p_saibaiset/text_left_25_2_tane01").gameObject;
        Debug.Log("name=" + text_left_25_2_tane01.name);
        text_left_25_2_tane02 =this.transform.Find("p_mid/p_midtop/p_saibaiset/text_left_25_2_tane02").gameObject;
        Debug.Log("name=" + text_left_25_2_tane02.name);
        text_left_25_2_hachi =this.transform.Find("p_mid/p_midtop/p_saibaiset/text_left_25_2_hachi").gameObject;	
        Debug.Log("name=" + text_left_25_2_hachi.name);
        text_left_25_2_esa =this.transform.Find("p_mid/p_midtop/p_saibaiset/text_left_25_2_esa").gameObject;	
        Debug.Log("name=" + text_left_25_2_esa.name);
		syuukakubar =this.transform.Find("p_mid/p_midbot/p_syuukaku/syuukakubar.png").gameObject;
        Debug.Log("name=" + syuukakubar.name);
		text_center_16_0_syuukakutaime =this.transform.Find("p_mid/p_midbot/p_syuukaku/text_center_16_0_syuukakutaime").gameObject;
        Debug.Log("name=" + text_center_16_0_syuukakutaime.name);
		text_syukaku_kakunin =this.transform.Find("p_mid/p_midbot/p_syuukaku/text_syukaku_kakunin").gameObject;
        Debug.Log("name=" + text_syukaku_kakunin.name);
		text_midbot_hukidasi_comment =this.transform.Find("p_mid/p_midbot/text_midbot_hukidasi_comment").gameObject;
        Debug.Log("name=" + text_midbot_hukidasi_comment.name);
		botton_midbot_nekoasi =this.transform.Find("p_mid/p_midbot/botton_midbot_nekoasi.png").gameObject;
        Debug.Log("name=" + botton_midbot_nekoasi.name);
        hosuibar =this.transform.Find("p_mid/p_midbot/p_hosui/hosuibar.png").gameObject;	
        Debug.Log("name=" + hosuibar.name);
		botton_midbot_saibaisuru  =this.transform.Find("p_mid/p_midbot/botton_midbot_saibaisuru.png").gameObject;
        Debug.Log("name=" + botton_midbot_saibaisuru.name);
        text_center_16_0_hosuitime =this.transform.Find("p_mid/p_midbot/p_hosui/text_center_16_0_hosuitime").gameObject;	
        Debug.Log("name=" + text_center_16_0_hosuitime.name);
		text_center_22_1_hosui =this.transform.Find("p_mid/p_midbot/p_hosui/text_center_22_1_hosui").gameObject;
        Debug.Log("name=" + text_center_22_1_hosui.name);
		text_flowertodie_time =this.transform.Find("p_mid/p_midbot/p_hosui/text_flowertodie_time").gameObject;
        Debug.Log("name=" + text_flowertodie_time.name);
        botton_midbot_matatabi =this.transform.Find("p_mid/p_midbot/botton_midbot_matatabi.png").gameObject;
        Debug.Log("name=" + botton_midbot_matatabi.name);
        botton_midbot_water =this.transform.Find("p_mid/p_midbot/botton_midbot_water.png").gameObject;
        Debug.Log("name=" + botton_midbot_water.name);
		
		//追加部分
        hosuibar =this.transform.Find("p_mid/p_midbot/p_hosui/hosuibar.png").gameObject;	
        syuukakubar =this.transform.Find("p_mid/p_midbot/p_syuukaku/syuukakubar.png").gameObject;	
		
		// Cached once here; Update and the coroutines use these references every frame or tick.
		text_center_16_0_staminatime_text = text_center_16_0_staminatime.GetComponent<Text>();
        Debug.Log("name=" + text_center_16_0_staminatime_text.name);

        text_center_16_1_stamina_text = text_center_16_1_stamina.GetComponent<Text>();
        Debug.Log("name=" + text_center_16_1_stamina_text.name);

        text_left_25_2_tane01_text = text_left_25_2_tane01.GetComponent<Text>();	
        Debug.Log("name=" + text_left_25_2_tane01_text.name);

        text_left_25_2_tane02_text = text_left_25_2_tane02.GetComponent<Text>();	
        Debug.Log("name=" + text_left_25_2_tane02_text.name);
	
        text_left_25_2_hachi_text = text_left_25_2_hachi.GetComponent<Text>();	
        Debug.Log("name=" + text_left_25_2_hachi_text.name);
	
        text_left_25_2_esa_text = text_left_25_2_esa.GetComponent<Text>();	
        Debug.Log("name=" + text_left_25_2_esa_text.name);

        text_center_16_0_syuukakutaime_text = text_center_16_0_syuukakutaime.GetComponent<Text>();	
        Debug.Log("name=" + text_center_16_0_syuukakutaime_text.name);
	
        text_syukaku_kakunin_text = text_syukaku_kakunin.GetComponent<Text>();
        Debug.Log("name=" + text_syukaku_kakunin_text.name);	

        text_center_16_0_hosuitime_text = text_center_16_0_hosuitime.GetComponent<Text>();
        text_center_22_1_hosui_text = text_center_22_1_hosui.GetComponent<Text>();
        text_flowertodie_time_text = text_flowertodie_time.GetComponent<Text>();
        text_midbot_hukidasi_comment_text = text_midbot_hukidasi_comment.GetComponent<Text>();

        botton_midbot_water_button = botton_midbot_water.GetComponent<Button>();
        botton_midbot_saibaisuru_button = botton_midbot_saibaisuru.GetComponent<Button>();
        Debug.Log("name=" + botton_midbot_saibaisuru_button.name);
        botton_midtop_dougakaihuku_button = botton_midtop_dougakaihuku.GetComponent<Button>();
        botton_midtop_kakinmaxup_button = botton_midtop_kakinmaxup.GetComponent<Button>();
        botton_midtop_kakinkaihuku_button = botton_midtop_kakinkaihuku.GetComponent<Button>();
        botton_midtop_saibairireki_button = botton_midtop_saibairireki.GetComponent<Button>();
		botton_midbot_nekoasi_botton =botton_midbot_nekoasi.GetComponent<Button>();
		
        hosuibar_image = hosuibar.GetComponent<Image>();
        syuukakubar_image = syuukakubar.GetComponent<Image>();
		
		
        cat001_Sound = cat001.GetComponent<AudioSource>();


        //Text初期値
        text_center_16_0_staminatime_text.text = "1234";
        Debug.Log("name=" + text_center_16_0_staminatime_text.name);

        text_center_16_1_stamina_text.text = " 秒";
        Debug.Log("name=" + text_center_16_1_stamina_text.name);

        text_center_16_0_syuukakutaime_text.text =  string.Empty;
        Debug.Log("name=" + text_center_16_0_syuukakutaime_text.name);
		
		text_center_16_0_hosuitime_text.text = string.Empty;
		text_center_22_1_hosui_text.text = string.Empty;
		text_flowertodie_time_text.text = string.Empty;
		text_syukaku_kakunin_text.text  =string.Empty;
		
		//Bar初期値
        hosuibar_image.type = Image.Type.Filled;
        hosuibar_image.fillMethod = Image.FillMethod.Horizontal;
        hosuibar_image.fillOrigin = 0;
        hosuibar_image.fillAmount = 0f;
	
        syuukakubar_image.type = Image.Type.Filled;
        syuukakubar_image.fillMethod = Image.FillMethod.Horizontal;
        syuukakubar_image.fillOrigin = 0;
        syuukakubar_image.fillAmount = 0f;
    }

    /// <summary>
    /// The four onClick handlers only switch the visible panel through WindowZahyou and touch no
    /// growth or water state.
    /// </summary>
    public void onClick_SaiBaiSuru01()
	{
		Debug.Log("onClick_SaiBaiSuru01");
        windowZahyou.setState(WindowZahyou.PWindow.p_saibaiset);
	}
	
    public void onClick_saibaiRireki()
	{
		Debug.Log("onClick_saibaiRireki");
        windowZahyou.setState(WindowZahyou.PWindow.p_saibairireki);
	}
	
    public void onClick_Matatabi()
	{
		Debug.Log("onClick_Matatabi");
        windowZahyou.setState(WindowZahyou.PWindow.p_matatabiwindow);
	}
    public void onClick_Mizu()
	{
		Debug.Log("onClick_SaiBaiSuru01");
        windowZahyou.setState(WindowZahyou.PWindow.p_hosuiwindow);
	}
	

    /// <summary>
    /// Starts a planting from the current Ktane1, Ktane2, Khachi, Kesa and Kwater, which callers
    /// set first, as saibai does; it does not change tane_flag.
    /// </summary>
    public void Saibai_Start_ButtonOn()
	{
		Debug.Log("OnSaibaiStartButtonClicked");
		// A new planting stops the previous one's growth, water and wilt coroutines.
		StopAllCoroutines();
		// Clearing the wilt timer keeps Update from showing a countdown left over from the
		// previous planting.
		flowertodie_time = 0;
		text_flowertodie_time_text.text = string.Empty;
		 	
        // Order matters: the type must be chosen before Ikuseiflower, which reads saibaiflowertype
        // to look up the growth time.
        SaibaiFlowerRank();	//花のランク
		SaibaiFlowerType();	//花のタイプ
		
        Ikuseiflower();//育成タイマー始動
		
		// Unlike the seed lookups, hachiDataList and waterDataList are indexed by Khachi and
		// Kwater as they stand, with no minus one.
		water_Max = CSVData.hachiDataList[Khachi].hachi_water;
		
		water = water_Max;
		// Example: a pot capacity of 20 gives 20 units and 1200 seconds on the water countdown.
		water_counter = water * 60;

		//水やりの回復値
        recovery_water = CSVData.waterDataList[Kwater].water_effect;

		//bar作成
		syuukakubar_image.fillAmount = 1f;
		hosuibar_image.fillAmount = 1f;
		
        //水を减少させるコルーチン
        StartCoroutine(WaterGensyou());
        //水の减るまでの時間を表示するコルーチン
        StartCoroutine(WaterGensyou_time());
	}


    public void WaterGensyou_Kari()
	{
		if(water>0)
		{
			// This is the bar's share per water unit, and 5 units are then removed. For example, a
			// full bar with 20 water loses 0.05*5 = 0.25. With fewer than 5 units left, water stops
			// at zero. Unity clamps fillAmount to 0..1, so the bar stops at empty.
			amount_hosui=hosuibar_image.fillAmount / water;
			Debug.Log(amount_hosui+ "kakunin");
            water = Math.Max(water - 5, 0);
            // water_counter is recomputed so the shown seconds match the reduced amount instead of
            // continuing from the old count.
            water_counter = water * 60;
            hosuibar_image.fillAmount = hosuibar_image.fillAmount - amount_hosui * 5;
            Debug.Log(hosuibar_image.fillAmount + "水のタブバー");	
		}
	}
	
	/// <summary>
	/// Harvest works only after bloom (tane_flag 0); in any other state the call does nothing.
	/// </summary>
	public void Syukaku()
	{
		if(tane_flag == 0)
		{
			// Setting -1 keeps Update from treating the emptied water as a dry plant, since the
			// wilt countdown only starts from state 1.
			tane_flag = -1;
			water = 0;
            water_counter = water * 60;
			text_center_16_0_hosuitime_text.text = string.Format(string.Empty);
			text_center_22_1_hosui_text.text = string.Format(string.Empty);
			hosuibar_image.fillAmount = 0f;
			text_syukaku_kakunin_text.text  =string.Format("収穫完了‼");
		}
	}
	
    /// <summary>
    /// Adds one watering of recovery_water units, capped at water_Max. Example: capacity 20,
    /// recovery 5 and water 12 give water 17 and a bar 5/20 = 0.25 longer. The bar grows by the
    /// full recovery share even when the cap cut the units. No drain is started here; if water had
    /// reached zero during growth, Update sees the positive water, cancels the wilt countdown and
    /// restarts the drain coroutines.
    /// </summary>
    public void Water()
	{
        Debug.Log("water()の処理");
        //waterが0の場合はバーを空にする
        if (water == 0)
		{
            // From an empty tank the bar is reset first, so afterwards it shows exactly one
            // recovery share.
            hosuibar_image.fillAmount = 0f;
		}
        water = water + recovery_water;
        //最大値を超えないようにする
        if (water > water_Max)
        { 
            water = water_Max;
        }
        water_counter = water * 60;
				
        //waterが0以上で最大値水のWaterを超えていない場合
        if (water <= water_Max && water > 0)
        {
            Debug.Log("water <= water_Max&& water >0");
            //回復値1あたりのバーの割合
            amount_hosui = 1f / water_Max;

            hosuibar_image.fillAmount = hosuibar_image.fillAmount + amount_hosui * recovery_water;
            Debug.Log(hosuibar_image.fillAmount + "水のタブバー");
        }
	}
	
	/// <summary>
	/// Empties the water at once. On the next frame Update sees water 0 with tane_flag 1 and starts
	/// the 600-second wilt countdown; the texts are written here because Update stops refreshing
	/// them once water is 0.
	/// </summary>
	public void Flowertodie_Button()
	{
		//水タイマーとバーを止める
        if (water > 0)
        {
            water = 0;
            water_counter = water * 60;
            hosuibar_image.fillAmount = 0f;
            text_center_16_0_hosuitime_text.text = string.Format("{0} 秒ニャー", water_counter);
            text_center_22_1_hosui_text.text = string.Format("{0}", water);
            Debug.Log("現在のWaterの量 ： " + water);

        }
	}
	
    /// <summary>
    /// Halves the seconds left, truncating odd values (75 becomes 37), and halves the bar to match.
    /// Example: Flower_Time 100 and counter 60 give 30 and a bar of 0.3, then 29/100 = 0.29 on the
    /// next tick.
    /// </summary>
    public void Matatabi()
	{
		Debug.Log("Matatabi()の処理");
        Debug.Log("またたびの効果により花が咲くまでの時間が半分になる");
        counter = (int)(counter * 0.5);
		Debug.Log(counter +"秒");
		
	    syuukakubar_image.fillAmount =  syuukakubar_image.fillAmount / 2;
	    Debug.Log(syuukakubar_image.fillAmount+"またたびの効果により収穫のタブバーが半分になる"); 
	}
	
	
	/// <summary>
	/// Marks the pot as planted (state 1) and fixes the selection to seeds 1 and 2, pot 7, feed 9
	/// and water 1. With pot 7 and feed 9 Flower cuts the growth time to a quarter, and feed 9 adds
	/// no rank multiplier.
	/// </summary>
	public void saibai()
	{
		Debug.Log("saibai()の処理");
        tane_flag = 1;		//植えた時に書き換える
		Debug.Log("tane_flag = " +tane_flag);
		
        Ktane1 = 1;		//tane_numberの値を受け取る変数
        Ktane2 = 2;		//tane_numberの値を受け取る変数
        Khachi = 7;             //hachi_numberの値を受け取る変数
        Kesa = 9;              //esa_numberの値を受け取る変数
        Kwater = 1;            //water_numberの値を受け取る変数

        Debug.Log("Ktane1 = "+ Ktane1);		//tane_numberの値を受け取る変数
		Debug.Log("Ktane2 = "+ Ktane2);		//tane_numberの値を受け取る変数
		Debug.Log ("Khachi = "+ Khachi);             //hachi_numberの値を受け取る変数
        Debug.Log ("Kesa = "+ Kesa);          //esa_numberの値を受け取る変数
        Debug.Log ("Kwater = "+ Kwater);            //water_numberの値を受け取る変数

		Saibai_Start_ButtonOn();
	}
	
    //栽培する花のランクを返すメソッド
    public void SaibaiFlowerRank()
	{
		Debug.Log("SaibaiFlowerRank()の処理");
		//tane_numberの値から花のランクを決めるのに使うtane_gradeを抜き出す
        Tg1 = CSVData.taneDataList[Ktane1-1].tane_grade;
		Tg2 = CSVData.taneDataList[Ktane2-1].tane_grade;
		Debug.Log("Tg1 = " +Tg1);
		Debug.Log("Tg2 = " +Tg2);
		
		//tane_gradeの値を比べて大きい方の値をTgに入れる判別器
		if(Tg1 > Tg2 || Tg1==Tg2)
		{
		    Tg = Tg1;
			Debug.Log("Tg = Tg1");
		}
		else if(Tg1 < Tg2)
		{
			Tg = Tg2;
			Debug.Log("Tg = Tg2");
		}
		Debug.Log("Tg = " + Tg);
		
		//tane_pointの値からtane_rankを決めるのに使うtane_pointを抜き出す
		Tp1 = CSVData.taneDataList[Ktane1-1].tane_point;
		Tp2 = CSVData.taneDataList[Ktane2-1].tane_point;
		Debug.Log("Tp1 = " +Tp1);
		Debug.Log("Tp2 = " +Tp2);
		
		//グレードの値からランクを決める判別器
		if(Tg == 1)
		{
            saibai_flowerrank = Tp1 + Tp2;
            Debug.Log("Tg == 1の場合saibai_flowerrank = (Tp1 + Tp2)");
		}
		else if(Tg == 2)
		{
            saibai_flowerrank = 12;
            Debug.Log("Tg == 2の場合saibai_flowerrank = 12");
		}
		else if(Tg == 3)
		{
			saibai_flowerrank = 24;
            Debug.Log("Tg == 3の場合saibai_flowerrank = 24");
		}
		else if(Tg == 4)
		{ 
			saibai_flowerrank = 36;
            Debug.Log("Tg == 4の場合saibai_flowerrank = 36");
		}
		else if(Tg == 5)
		{ 
			saibai_flowerrank = 48;
            Debug.Log("Tg == 5の場合saibai_flowerrank = 48");
		}
		else if(Tg == 6)
		{
			saibai_flowerrank = 72;
            Debug.Log("Tg == 6の場合saibai_flowerrank = 72");
		}

        //esa_idを使って上昇率倍率を計算する処理
        if(Kesa == 3)
		{
			saibai_flowerrank = saibai_flowerrank * 2;
            Debug.Log("saibai_flowerrank = saibai_flowerrank * 2");
            if(Khachi == 8)
			{
				saibai_flowerrank = saibai_flowerrank * 2;
                Debug.Log("saibai_flowerrank = saibai_flowerrank * 2");
			}
		}
        else if (Kesa == 4)
		{
			saibai_flowerrank = saibai_flowerrank * 3;
            Debug.Log("saibai_flowerrank = saibai_flowerrank * 3");
            if(Khachi == 8)
			{
				saibai_flowerrank = saibai_flowerrank * 2;
                Debug.Log("saibai_flowerrank = saibai_flowerrank * 2");
			}
		}		

		Debug.Log("saibai_flowerrank=" + saibai_flowerrank);
	}
	
	
	//栽培する花のタイプを返すメソッド
    public void SaibaiFlowerType()
	{
		Debug.Log("SaibaiFlowerType()の処理");
		//tane_numberの値から花のタイプを決めるのに使うtane_typeを抜き出す
        Tt1 = CSVData.taneDataList[Ktane1-1].tane_type;
		Tt2 = CSVData.taneDataList[Ktane2-1].tane_type;
		Debug.Log("Tt1 = " +Tt1);
		Debug.Log("Tt2 = " +Tt2);
		
		//受け取った種のタイプから何番目を参照するか決める処理
		if(Tt1==1)
		{
			// Every branch below equals (Tt1 - 1) * 13 + Tt2 - 1, a 13-by-13 table read row by row
			// with the first seed's type as the row. Example: Tt1 3 and Tt2 5 give 5 + 25 = 30.
			Tane_Type = Tt2-1;  //-1はindex(0始まり)対策
		}
		else if(Tt1==2)
		{
			Tane_Type = Tt2+12;
		}
		else if(Tt1==3)
		{
			Tane_Type = Tt2+25;
		}
		else if(Tt1==4)
		{
			Tane_Type = Tt2+38;
		}
		else if(Tt1==5)
		{
			Tane_Type = Tt2+51;
		}
		else if(Tt1==6)
		{
			Tane_Type = Tt2+64;
		}
		else if(Tt1==7)
		{
			Tane_Type = Tt2+77;
		}
		else if(Tt1==8)
		{
			Tane_Type = Tt2+90;
		}
		else if(Tt1==9)
		{
			Tane_Type = Tt2+103;
		}
		else if(Tt1==10)
		{
			Tane_Type = Tt2+116;
		}
		else if(Tt1==11)
		{
			Tane_Type = Tt2+129;
		}
		else if(Tt1==12)
		{
			Tane_Type = Tt2+142;
		}
		else if(Tt1==13)
		{
			Tane_Type = Tt2+155;
		}
			
        //指定したlistからランダムでタイプを返す処理
		int saibai_flowertypelist01 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlist01;
		int saibai_flowertypelist02 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlist02;
		int saibai_flowertypelist03 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlist03;
		
		float saibai_flowertypelistrate01 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlistrate01;
		float saibai_flowertypelistrate02 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlistrate02;
		float saibai_flowertypelistrate03 = CSVData.saibai_flowertypeDataList[Tane_Type].saibai_flowerlistrate03;
		
		//パーセントに直して小数もなくす
		int saibai_flowertypelistrateA1 = (int)(saibai_flowertypelistrate01 * 100);
		
		int saibai_flowertypelistrateA2 = (int)(saibai_flowertypelistrate02 * 100);
		
		int saibai_flowertypelistrateA3 = (int)(saibai_flowertypelistrate03 * 100);
		
		
		//配列関係
		int[] getflower = new int[200];
			
		int index = 0;
        for (int i = 0; i < saibai_flowertypelistrateA1; i++)
		{//パーセントの数取る
			getflower[index++] = saibai_flowertypelist01;
        }
		
        for (int i = 0; i < saibai_flowertypelistrateA2; i++)
		{//パーセントの数取る
			getflower[index++] = saibai_flowertypelist02;
        }
		
        for (int i = 0; i < saibai_flowertypelistrateA3; i++)
		{//パーセントの数取る
			getflower[index++] = saibai_flowertypelist03;
        }
		
		Debug.Log("index = "+index);
		
		//配列を参照する
		
	    //乱数生成
        int random = UnityEngine.Random.Range(0, index);
        Debug.Log("配列の何番目が選出されたか = " + random);
        saibaiflowertype = getflower[random];
        Debug.Log("saibaiflowertype = " + saibaiflowertype);
	}
	
    //育成が始まると変わっていくタイマー
    public void Ikuseiflower()
	{
		Debug.Log("Ikuseiflower()の処理");
		Debug.Log("saibai_flowerrank = " + saibai_flowerrank);
		Debug.Log("saibaiflowertype = " + saibaiflowertype);


        // Flower numbers are 1-based like seed numbers. Flower_Time is reloaded from the table on
        // every planting, so the pot and feed cuts applied in Flower never stack across plantings.
        Flower_Time = CSVData.flowerDataList[saibaiflowertype-1].flower_time;
        Debug.Log("鉢・餌の効果を加える前のFlower_Time = " + Flower_Time);
		Debug.Log("flower_number1の花を育成する");
        //花を育成するコルーチン
        StartCoroutine(Flower());
	}
	//"Flower_Time"の秒数を減らしていく
	IEnumerator Flower()
	{
		// Pots 5, 6 and 7 scale the time by 0.9, 0.75 and 0.5, and feeds 7, 8 and 9 by the same
		// factors, multiplied together. Example: 120 seconds with pot 7 and feed 9 gives 120 * 0.5
		// * 0.5 = 30.
		Debug.Log("Flowerコルーチンスタート");

        //鉢要素による成長段階時間計算
        if (Khachi == 5)
		{
			Flower_Time = Flower_Time * 0.9f;
		}
		else if (Khachi == 6)
		{
			Flower_Time = Flower_Time * 0.75f;
		}
		else if (Khachi == 7)
		{
			Flower_Time = Flower_Time * 0.5f;
		}		

		//餌要素による成長段階時間再計算
        if (Kesa == 7)
        {
            Flower_Time = Flower_Time * 0.9f;
			Debug.Log("鉢・餌の効果を加えたFlower_Time = " + Flower_Time);
		}
		else if (Kesa == 8)
		{
			Flower_Time = Flower_Time * 0.75f;
            Debug.Log("鉢・餌の効果を加えたFlower_Time = " + Flower_Time);
		}
		else if (Kesa == 9)
		{
			Flower_Time = Flower_Time * 0.5f;
            Debug.Log("鉢・餌の効果を加えたFlower_Time = " + Flower_Time);
		}

        //設定した時間をint型変数"counter"に代入
        counter = (int)Flower_Time;

        Debug.Log("鉢・餌の効果を加えた counter = " + counter);
		
		Debug.Log(amount_syukaku+ "kakunin");
		
        // Both operands are int and equal here, so the bar starts at 1; this part runs
        // synchronously inside StartCoroutine, before Saibai_Start_ButtonOn sets the bar again.
        syuukakubar_image.fillAmount = (counter / (int)Flower_Time);


          while (counter > 0)
        {
            Debug.Log("counter =" + counter);
            yield return new WaitForSeconds(1);
            counter--;
            // Flower_Time is a float, so this division keeps fractions; counter is read fresh on
            // each tick, so a Matatabi halving shows in the bar on the next tick.
            syuukakubar_image.fillAmount = (counter ) / (Flower_Time);
             Debug.Log("fillAmount=" + syuukakubar_image.fillAmount);
			
        }

		// Update only rewrites this text while counter is above zero, so it is cleared here once
		// growth ends.
		text_center_16_0_syuukakutaime_text.text = string.Format(string.Empty);
		
		// tane_flag states: 1 means planted and growing, 2 means the water ran out and the wilt
		// countdown is running (set in Update), 0 means bloomed and ready for harvest, and -1
		// means nothing planted or already harvested.
		tane_flag = 0;		//花が咲いた時に書き換える
        Debug.Log("tane_flag = " + tane_flag);
			
        if (saibaiflowertype == 1)
		{
            Debug.Log("flower_number1の花が咲いた");
		}
		else if(saibaiflowertype == 2)
		{
            Debug.Log("flower_number2の花が咲いた");
		}
		else if(saibaiflowertype == 3)
		{
			Debug.Log("flower_number3の花が咲いた");
		}
		else if(saibaiflowertype == 4)
		{
			Debug.Log("flower_number4の花が咲いた");
		}
		else if(saibaiflowertype == 5)
		{
			Debug.Log("flower_number5の花が咲いた");
		}
		else if(saibaiflowertype == 6)
		{
			Debug.Log("flower_number6の花が咲いた");
		}
		else if(saibaiflowertype == 7)
		{
			Debug.Log("flower_number7の花が咲いた");
		}
		else if(saibaiflowertype == 8)
		{
			Debug.Log("flower_number8の花が咲いた");
		}
		else if(saibaiflowertype == 9)
		{
			Debug.Log("flower_number9の花が咲いた");
		}
		else if(saibaiflowertype == 10)
		{
			Debug.Log("flower_number10の花が咲いた");
		}
		else if(saibaiflowertype == 11)
		{
			Debug.Log("flower_number11の花が咲いた");
		}
		else if(saibaiflowertype == 12)
		{
			Debug.Log("flower_number12の花が咲いた");
		}
		else if(saibaiflowertype == 13)
		{
			Debug.Log("flower_number13の花が咲いた");
		}
	}


	
    public void botton_midbot_water_Sentaku_buttonOn()
	{
		
	}
	
    //水を減少させる
    IEnumerator WaterGensyou()
	{
        // The per-minute step is one unit's share of capacity, e.g. 1/20 = 0.05 for a capacity of
        // 20, so a full bar empties as water reaches zero. An empty bar on entry is set to one
        // watering's share with a step of 0, so it holds still while water counts down.
        Debug.Log("水を減少させるコルーチンスタート");
		
		//水を減少させる/現在の当たり判定(Waterバー)を作り出す
		if (hosuibar_image.fillAmount != 0) {
            //1分で何パーセント減るか変数;amount_hosuiに保存
            amount_hosui = 1f / water_Max;
			Debug.Log(amount_hosui+ "kakunin");
        }
        if (hosuibar_image.fillAmount == 0)
        {
            hosuibar_image.fillAmount = (float)recovery_water / water_Max;
            amount_hosui = 0;
        }
      
        while (water > 0)
		{
            Debug.Log("現在のWaterの量 ： " + water);
            // Each unit lasts 60 seconds, matching water_counter = water * 60.
            yield return new WaitForSeconds(60);

            //Waterバーを減らす
            hosuibar_image.fillAmount = hosuibar_image.fillAmount - amount_hosui;
            Debug.Log(hosuibar_image.fillAmount+"水のタブバー");
            water--;
        }
		
		// Update refreshes this text only while water is positive, so it is cleared when the loop
		// ends.
		text_center_22_1_hosui_text.text = string.Format(string.Empty);
    }
    //水の減る時間
    IEnumerator WaterGensyou_time()
	{
        Debug.Log("水を減少時間を表示するコルーチンスタート");
        // Runs beside WaterGensyou and only counts seconds for display; other methods reset
        // water_counter to water * 60 to keep the two in step.
        while (water_counter > 0)
        {
            yield return new WaitForSeconds(1);
            water_counter--;
        }
		text_center_16_0_hosuitime_text.text = string.Format(string.Empty);
    }
	
    //水が0になって、花が枯れるまでの時間
    IEnumerator Flowertodie()
	{
        Debug.Log("花が枯れるまでのコルーチンスタート");
        // Stops at zero or at bloom (tane_flag 0). It changes no state itself; Update starts it
        // and ends it early by zeroing flowertodie_time when water comes back.
        while (flowertodie_time > 0 && tane_flag!=0)
        {
            yield return new WaitForSeconds(1);
            flowertodie_time--;
        }
        Debug.Log("この後に花が枯れる処理を呼ぶ");
    }
	
    
    public void OnNekoBachiClicked()
    {
        // Plays the AudioSource cached from the cat001 child in Awake.
        cat001_Sound.Play();
    }


	public void Onbotton_midbot_nekoasi_bottonClicked()
	{
		CommentHyogi();
	}
	
	//猫吹き出しの会話内容変更処理
	public void CommentHyogi()
	{
		// Next(7) returns 0 to 6, so only the first seven tips rows can appear and the tips table
		// needs at least seven.
		System.Random ra = new System.Random();
		int random = ra.Next(7);
		text_midbot_hukidasi_comment_text.text = string.Format("{0}", CSVData.tipsDataList[random].tips_txt);
		Debug.Log("Text=" +text_midbot_hukidasi_comment_text.text);
	}
	
	//Start
	void Start()
	{
		// Start runs after Awake, so the tips table is already loaded when the first comment is
		// chosen.
		CommentHyogi();
	}

    /// <summary>
    /// Update only mirrors the coroutine counters into the texts and moves tane_flag; the timing
    /// itself happens in the coroutines.
    /// </summary>
    void Update() {
		
		//Flower()
		if (counter > 0)
        {
            text_center_16_0_syuukakutaime_text.text = string.Format("{0} 秒ニャー", counter);
        }
		//WaterGensyou()とWaterGensyou_time()
		if(water > 0)
		{
			// Once water is not positive these lines stop refreshing, so the last written values
			// stay until something clears them.
			text_center_16_0_hosuitime_text.text = string.Format("{0} 秒ニャー", water_counter);
            text_center_22_1_hosui_text.text = string.Format("{0}", water);
		}
		//WaterGensyou()
		if(water == 0 && tane_flag==1)
		{
			tane_flag = 2; //花植え直すまで止まる処理
			
			flowertodie_time = 600;
			//花が枯れるまでの時間　
			StartCoroutine(Flowertodie());

		}
		
		
		
		//Flowertodie()
		if (flowertodie_time > 0)
		{
		    if(water <= 0)
		    {
			    text_flowertodie_time_text.text = string.Format("{0}秒で花が枯れるニャー！", flowertodie_time);
			}
			else if(water > 0)
		    {
				// Water coming back during the countdown cancels the wilt: zeroing the timer ends
				// Flowertodie and stops this branch, state 2 returns to 1, and the drain
				// coroutines start again because their loops ended at zero water.
				flowertodie_time=0;
				if(tane_flag == 2)
				{
					tane_flag = 1;
				}
			    text_flowertodie_time_text.text =  string.Format(string.Empty);
				
				StartCoroutine(WaterGensyou());
            // 水の减るまでの時間を表示するコルーチン
            StartCoroutine(WaterGensyou_time());
		    }
			
			// Flowertodie stops at bloom without zeroing the timer, so this branch keeps running
			// each frame and this line clears the warning written just above.
			if(tane_flag == 0)
		    {
                text_flowertodie_time_text.text = string.Format(string.Empty);
			}
        }

    }
								
}
