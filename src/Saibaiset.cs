/*
 * Lets the player choose two tane, one esa and one hachi for a planting. Clicking a slot steps to
 * the next item that is in stock. The panel shows counts and the predicted flowers, and confirming
 * spends the items and saves the choice. tane1, tane2, esa and hachi hold one-based numbers (list
 * index is the number minus one), and each flag_ field records whether its slot holds a usable
 * item. Start restores the last choice from SaveData; init rechecks stock. Every update method
 * reloads its sprite and refreshes the prediction, and setActiveSaibaisuru enables planting only
 * when all four flags are set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;

public class Saibaiset : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened panel.
	/// </summary>
	public static Saibaiset Instance;

	public static GameObject p_saibaiset;

	//ボタン
	public static GameObject button_midbot_saibaisuru;
	public static GameObject button_close;
	
	Button button_midbot_saibaisuru_button;
	/// <summary>
	/// Planting is enabled or disabled through this component's interactableFlag plus the image
	/// tint, not through Button.interactable.
	/// </summary>
	ButtonController button_midbot_saibaisuru_button_ct;
	Image button_midbot_saibaisuru_image;
	Button button_close_button;
	
	//種
	public static GameObject p_tane01_settane01;
	public static GameObject p_tane01_text_left_30_0_tane01;
	Button p_tane01_settane01_button;
	Text p_tane01_text_left_30_0_tane01_text;
	
	public static GameObject p_tane02_settane01;
	public static GameObject p_tane02_text_left_30_0_tane01;
	Button p_tane02_settane01_button;
	Text p_tane02_text_left_30_0_tane01_text;

	[SerializeField] private Image i_tane01;
	[SerializeField] private Image i_tane02;
	//餌
	public static GameObject p_esa_settane01;
	public static GameObject p_esa_text_left_30_0_tane01;
	Button p_esa_settane01_button;
	Text p_esa_text_left_30_0_tane01_text;
	[SerializeField] private Image i_esa;
	//鉢
	public static GameObject p_hachi_settane01;
	public static GameObject p_hachi_text_left_30_0_tane01;
	Button p_hachi_settane01_button;
	Text p_hachi_text_left_30_0_tane01_text;
	[SerializeField] private Image i_hachi;


	/// <summary>
	/// Loaded from SaveData in Start and changed only by the next_ methods.
	/// </summary>
	int tane1;
	int tane2;
	int hachi;
	int esa;
	int flag_tane1;		// 0:なし 1:あり
	int flag_tane2;		// 0:なし 1:あり
	int flag_hachi;		// 0:なし 1:あり
	int flag_esa;		// 0:なし 1:あり

	[SerializeField] private Image i_flower41_01;
	[SerializeField] private Image i_flower31_02;
	[SerializeField] private Image i_flower34_03;

	void Awake ()
	{
		Instance = this;

		button_midbot_saibaisuru = this.transform.Find ("button_midbot_saibaisuru.png").gameObject;
		button_close = this.transform.Find ("button_close.png").gameObject;

		button_midbot_saibaisuru_button = button_midbot_saibaisuru.GetComponent<Button>();
		button_close_button = button_close.GetComponent<Button>();
		button_midbot_saibaisuru_image = button_midbot_saibaisuru.GetComponent<Image>();
		button_midbot_saibaisuru_button_ct = button_midbot_saibaisuru.GetComponent<ButtonController>();

		p_tane01_settane01 = this.transform.Find ("p_tane01/settane01.png").gameObject;
		p_tane01_text_left_30_0_tane01 = this.transform.Find ("p_tane01/text_left_30_0_tane01").gameObject;
		p_tane01_settane01_button = p_tane01_settane01.GetComponent<Button>();
		p_tane01_text_left_30_0_tane01_text = p_tane01_text_left_30_0_tane01.GetComponent<Text>();
		
		p_tane02_settane01 = this.transform.Find ("p_tane02/settane02.png").gameObject;
		p_tane02_text_left_30_0_tane01 = this.transform.Find ("p_tane02/text_left_30_0_tane02").gameObject;
		p_tane02_settane01_button = p_tane02_settane01.GetComponent<Button>();
		p_tane02_text_left_30_0_tane01_text = p_tane02_text_left_30_0_tane01.GetComponent<Text>();
		
		p_esa_settane01 = this.transform.Find ("p_esa/setesa01.png").gameObject;
		p_esa_text_left_30_0_tane01 = this.transform.Find ("p_esa/text_left_30_0_tane02").gameObject;
		p_esa_settane01_button = p_esa_settane01.GetComponent<Button>();
		p_esa_text_left_30_0_tane01_text = p_esa_text_left_30_0_tane01.GetComponent<Text>();
		
		p_hachi_settane01 = this.transform.Find ("p_hachi/sethachi01.png").gameObject;
		p_hachi_settane01_button = p_hachi_settane01.GetComponent<Button>();

		// Each slot button advances its own selection.
		p_tane01_settane01_button.onClick.AddListener(() => this.onClick_p_tane01());
		p_tane02_settane01_button.onClick.AddListener(() => this.onClick_p_tane02());
		p_esa_settane01_button.onClick.AddListener(() => this.onClick_p_esa());
		p_hachi_settane01_button.onClick.AddListener(() => this.onClick_p_hachi());
	}

	/// <summary>
	/// Rechecks the saved selection against current stock. When both tane slots hold the same
	/// number, two units are needed to fill both. For example, num=1 keeps slot one and moves slot
	/// two to another tane, and num=0 moves both. Advancing goes through the click handlers, so it
	/// also plays the click sound. esa and hachi need one unit each.
	/// </summary>
	public void init(){
		Debug.Log ("Saibaiset init");

		if( tane1 == tane2 ){
			if (CSVData.taneDataList[tane1-1].num > 1 ) {
				flag_tane1 = 1;
				flag_tane2 = 1;
				updateTane01 ();
				updateTane02 ();

				Debug.Log ("種が同じ繰り返し生産");
			} else if (CSVData.taneDataList[tane1-1].num > 0 ) {
				flag_tane1 = 1;
				updateTane01 ();
				onClick_p_tane02();

				Debug.Log ("種01 のみ繰り返し生産");
			} else {
				onClick_p_tane01();
				onClick_p_tane02();
			}
		} else {
			if (CSVData.taneDataList[tane1-1].num > 0 ) {
				flag_tane1 = 1;
				updateTane01 ();

				Debug.Log ("種01 繰り返し生産");
			} else {
				onClick_p_tane01 ();
			}
			if (CSVData.taneDataList[tane2-1].num > 0 ) {
				flag_tane2 = 1;
				updateTane02 ();

				Debug.Log ("種02 繰り返し生産");
			} else {
				onClick_p_tane02 ();
			}
		}
		if (CSVData.esaDataList[esa-1].num > 0) {
			flag_esa = 1;
			updateEsa ();

			Debug.Log ("餌 繰り返し生産");
		} else {
			onClick_p_esa ();
		}

		if (CSVData.hachiDataList[hachi-1].num > 0) {
			flag_hachi = 1;
			updateHachi ();

			Debug.Log ("鉢 繰り返し生産");
		} else {
			onClick_p_hachi ();
		}

		setActiveSaibaisuru ();
	}

	// 保持種の数を取得
	int haveTane(){
		// Totals the counts across every tane entry, not the number of distinct kinds.
		int sum = 0;
		for (int i = 0; i < CSVData.taneDataList.Count; i++) {
			sum += CSVData.taneDataList[i].num;
		}
		Debug.Log ("haveTane count=" + sum);
		return sum;
	}
	
	public void onClick_p_tane01()
	{
		Debug.Log ("onClick_p_tane01");
		SoundController.Instance.play_pirori ();
		
		// すでに全て設定していて無選択表示になっているときはそのまま
		if( haveTane() < 2 ){
			flag_tane1 = 0;
		} else {
			next_tane01 ();
		}

		updateTane01 ();
		setActiveSaibaisuru ();
	}
	/// <summary>
	/// Steps tane1 forward, wrapping from 13 to 1, until that tane has more than c in stock. c is 1
	/// when it equals tane2, because slot two already claims one unit. For example, with tane2=3
	/// and tane 3 holding 1, tane1 passes 3 and stops at the next stocked one. It always moves at
	/// least one step.
	/// </summary>
	void next_tane01(){
		while (true) {
			tane1 += 1;
			Debug.Log ("next_tane01 tane1=" + tane1);
			if (tane1 > 13) {
				tane1 = 1;
			}
			int c;
			if (tane1 == tane2) {
				c = 1;
			} else {
				c = 0;
			}
			if (CSVData.taneDataList[tane1-1].num > c) {
				flag_tane1 = 1;
			} else {
				flag_tane1 = 0;
			}
			if (flag_tane1 == 1) {
				break;
			}
		}
	}
	void updateTane01(){
		string s;

		// An empty slot shows the fixed sprite 14 and a count of "0".
		if (flag_tane1 == 0) {
			s = string.Format ("PNG/settane{0:D2}", 14);
			p_tane01_text_left_30_0_tane01_text.text = "0";
		} else {
			s = string.Format("PNG/settane{0:D2}", tane1);

			// The count shown is the full stock, even when both slots use the same tane.
			p_tane01_text_left_30_0_tane01_text.text = "x"+CSVData.taneDataList[tane1-1].num.ToString();
		}
		i_tane01.sprite = Resources.Load<Sprite> (s);
		
		UpdateSaibaiyosou ();
	}
	
	public void onClick_p_tane02()
	{
		Debug.Log ("onClick_p_tane02");
		SoundController.Instance.play_pirori ();

		// すでに全て設定していて無選択表示になっているときはそのまま
		if( haveTane() < 2 ){
			flag_tane2 = 0;
		} else {
			next_tane02 ();
		}
		updateTane02 ();
		setActiveSaibaisuru ();
	}
	/// <summary>
	/// Mirrors next_tane01 for slot two, again reserving one unit when both slots match.
	/// </summary>
	void next_tane02()
	{
		while (true) {
			tane2 += 1;
			Debug.Log ("next_tane02 tane2=" + tane2);
			if (tane2 > 13) {
				tane2 = 1;
			}
			int c;
			if (tane1 == tane2) {
				c = 1;
			} else {
				c = 0;
			}

			if (CSVData.taneDataList [tane2 - 1].num > c) {
				flag_tane2 = 1;
			} else {
				flag_tane2 = 0;
			}

			if (flag_tane2 == 1) {
				break;
			}
		}
	}
	/// <summary>
	/// Mirrors updateTane01 for slot two.
	/// </summary>
	void updateTane02(){
		string s;

		if (flag_tane2 == 0) {
			s = string.Format ("PNG/settane{0:D2}", 14);
			p_tane02_text_left_30_0_tane01_text.text = "0";
		} else {
			s = string.Format("PNG/settane{0:D2}", tane2);

			p_tane02_text_left_30_0_tane01_text.text = "x"+CSVData.taneDataList[tane2-1].num.ToString();
		}
		i_tane02.sprite = Resources.Load<Sprite>(s);
		
		UpdateSaibaiyosou ();

	}
	
	/// <summary>
	/// Unlike the tane slots, there is no stock total check before searching.
	/// </summary>
	public void onClick_p_esa()
	{
		Debug.Log ("onClick_p_esa esa="+esa);
		SoundController.Instance.play_pirori ();

		next_Esa ();
		updateEsa ();
		setActiveSaibaisuru ();
	}
	/// <summary>
	/// Cycles esa through 1 to 10, wrapping, until an entry with a positive count is found.
	/// </summary>
	void next_Esa()
	{
		while (true) {
			esa += 1;
			if (esa > 10) {
				esa = 1;
			}

			if (CSVData.esaDataList [esa - 1].num > 0) {
				flag_esa = 1;
			} else {
				flag_esa = 0;
			}

			if (flag_esa == 1) {
				break;
			}
		}
	}
	void updateEsa()
	{
		string s = string.Format("PNG/setesa{0:D2}", esa);
		i_esa.sprite = Resources.Load<Sprite>(s);

		// Counts above 95 are shown as "x∞" instead of a number.
		if (CSVData.esaDataList [esa - 1].num > 95) {
			p_esa_text_left_30_0_tane01_text.text = "x∞";
		} else {
			p_esa_text_left_30_0_tane01_text.text = "x" + CSVData.esaDataList [esa - 1].num.ToString ();
		}
		
		UpdateSaibaiyosou ();
	}
	
	public void onClick_p_hachi()
	{
		Debug.Log ("onClick_p_hachi hachi="+hachi);
		SoundController.Instance.play_pirori ();

		next_Hachi ();
		updateHachi ();
		setActiveSaibaisuru ();
	}
	/// <summary>
	/// Cycles hachi through 1 to 8, wrapping, stopping at the first entry in stock.
	/// </summary>
	void next_Hachi ()
	{
		while (true) {
			hachi += 1;
			if (hachi > 8) {
				hachi = 1;
			}

			if (CSVData.hachiDataList [hachi - 1].num > 0) {
				flag_hachi = 1;
			} else {
				flag_hachi = 0;
			}

			if (flag_hachi == 1) {
				break;
			}
		}
	}
	void updateHachi ()
	{
		// Recomputes flag_hachi from stock. updateEsa leaves flag_esa unchanged.
		if (CSVData.hachiDataList [hachi - 1].num > 0) {
			flag_hachi = 1;
		} else {
			flag_hachi = 0;
		}

		string s = string.Format ("PNG/sethachi{0:D2}", hachi);
		i_hachi.sprite = Resources.Load<Sprite>(s);
		
		UpdateSaibaiyosou ();
	}
	void setActiveSaibaisuru(){
		if (flag_tane1 > 0 && flag_tane2 > 0 && flag_hachi > 0 && flag_esa > 0) {
			button_midbot_saibaisuru_button_ct.interactableFlag = 1;
			button_midbot_saibaisuru_image.color = new Color(1f, 1f, 1f, 1f);
		} else {
			button_midbot_saibaisuru_button_ct.interactableFlag = 0;
			// A disabled planting button is tinted mid-grey.
			button_midbot_saibaisuru_image.color = new Color(125f/255f, 125f/255f, 125f/255f, 1f);
		}
	}
	/*
	 * 育成予想の花の画像を更新する
	 */
	void UpdateSaibaiyosou(){
		// The prediction is computed from the current four numbers even when some flags are 0.
		SaibaiZahyou02.Instance.saibai (tane1, tane2, esa, hachi);

		string s1;
		string s2;
		string s3;

		// For each of the three predictions, type 0 shows flower42. Otherwise an owned flower
		// shows its own sprite, its zero-based index plus one, so index 6 gives
		// "PNG/kyoutuu_flower07". A flower not owned shows flower41.
		if (SaibaiZahyou02.Instance.saibaiflowertype1 == 0) {
			s1 = "PNG/kyoutuu_flower42";
		} else {
			int a = isHaveFlower (SaibaiZahyou02.Instance.flowerIndex1);
			if (a == 1) {
				s1 = string.Format ("PNG/kyoutuu_flower{0:D2}", (SaibaiZahyou02.Instance.flowerIndex1 + 1));
			} else {
				s1 = "PNG/kyoutuu_flower41";
			}
		}
		// If either tane slot is empty, flower41 is shown regardless of the prediction.
		if (flag_tane1 == 0 || flag_tane2 == 0) {
			s1 = "PNG/kyoutuu_flower41";
		}

		if (SaibaiZahyou02.Instance.saibaiflowertype2 == 0) {
			s2 = "PNG/kyoutuu_flower42";
		} else {
			int a = isHaveFlower (SaibaiZahyou02.Instance.flowerIndex2);
			if (a == 1) {
				s2 = string.Format ("PNG/kyoutuu_flower{0:D2}", (SaibaiZahyou02.Instance.flowerIndex2 + 1));
			} else {
				s2 = "PNG/kyoutuu_flower41";
			}
		}
		if (flag_tane1 == 0 || flag_tane2 == 0) {
			s2 = "PNG/kyoutuu_flower41";
		}

		if (SaibaiZahyou02.Instance.saibaiflowertype3 == 0) {
			s3 = "PNG/kyoutuu_flower42";
		} else {
			int a = isHaveFlower (SaibaiZahyou02.Instance.flowerIndex3);
			if (a == 1) {
				s3 = string.Format ("PNG/kyoutuu_flower{0:D2}", (SaibaiZahyou02.Instance.flowerIndex3 + 1));
			} else {
				s3 = "PNG/kyoutuu_flower41";
			}
		}
		if (flag_tane1 == 0 || flag_tane2 == 0) {
			s3 = "PNG/kyoutuu_flower41";
		}

		i_flower41_01.sprite = Resources.Load<Sprite> (s1);
		i_flower31_02.sprite = Resources.Load<Sprite> (s2);
		i_flower34_03.sprite = Resources.Load<Sprite> (s3);
	}
	
	//指定された番号の花を持っているかどうかを調べる
	int isHaveFlower(int index){
		int i;
		// Uses a zero-based index into flowerDataList and returns 1 when the count is positive,
		// else 0.
		if (CSVData.flowerDataList [index].num > 0) {
			i = 1;
		} else {
			i = 0;
		}
		return i;
	}
	

	public void onClick_saibaisuru()
	{
		Debug.Log("Saibaiset onClick_saibaisuru");
		SoundController.Instance.play_pirori ();

		// 育成予想の花を育成候補に追加
		SaibaiZahyou02.Instance.startSaibai ();

		// When both slots hold the same tane, that entry drops by two, matching the
		// greater-than-one check. The hachi count is not reduced.
		CSVData.taneDataList [tane1-1].num -= 1;
		CSVData.taneDataList [tane2-1].num -= 1;
		CSVData.esaDataList [esa-1].num -= 1;
		CSVData.saveTaneData ();
		CSVData.saveEsaData ();

		// Saves the choice so Start restores it the next time.
		SaveData.Instance.set_tane1 = tane1;
		SaveData.Instance.set_tane2 = tane2;
		SaveData.Instance.set_hachi = hachi;
		SaveData.Instance.set_esa = esa;
		SaveData.Instance.Save ();

		this.gameObject.SetActive(false);
	}

	public void onClick_close()
	{
		// Closes without spending anything or saving the selection.
		SaibaiZahyou02.Instance.onClick_close ();
		this.gameObject.SetActive(false);
	}
	
	void Start ()
	{
		// Only updateHachi recomputes its flag here, so planting stays disabled until init sets
		// the tane and esa flags.
		flag_tane1 = 0;
		flag_tane2 = 0;
		flag_hachi = 0;
		flag_esa = 0;

		tane1 = SaveData.Instance.set_tane1;
		tane2 = SaveData.Instance.set_tane2;
		hachi = SaveData.Instance.set_hachi;
		esa = SaveData.Instance.set_esa;
		updateTane01 ();
		updateTane02 ();
		updateEsa ();
		updateHachi ();
		setActiveSaibaisuru ();

		this.gameObject.SetActive (false);		
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
