/*
 * Shows the two matatabi item counts and gates their use buttons. Awake resolves child objects by
 * path, caches their Button and Text components, and swaps the two buy buttons' sprites for ones
 * loaded from Resources; Start hides the window. Each time it is shown, init clears the mode
 * flags, writes the counts from SaveData.Instance through UpdateUI, then sets the button states.
 * UpdateUI is public and refreshes only the labels, leaving interactability as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class Matatabiwindow : MonoBehaviour {
  public static GameObject button_midbot_back;
  public static GameObject button_close;

  /// <summary>
  /// Assigned in the Inspector, unlike the Find-resolved fields; these images are tinted to follow
  /// each use button's state.
  /// </summary>
  [SerializeField]
  private Image touch01;
  [SerializeField]
  private Image touch02;

  private Button button_midbot_back_button;
  private Button window_button_close_button;

  public static GameObject p_use01_touch;
  public static GameObject p_use01_text_left_30_0_matatabi01;
  private Button p_use01_touch_button;
  private Text p_use01_text_left_30_0_matatabi01_text;

  public static GameObject p_buy01_buy;
  private Button p_buy01_buy_button;
  private Image p_buy01_buy_image;

  public static GameObject p_use02_touch;
  public static GameObject p_use02_text_left_30_0_matatabi01;
  private Button p_use02_touch_button;
  private Text p_use02_text_left_30_0_matatabi01_text;

  public static GameObject p_buy02_buy;
  private Button p_buy02_buy_button;
  private Image p_buy02_buy_image;

  /// <summary>
  /// またたびのモード判定用
  /// 1：一度に使う量を減らすタイプ
  /// 2：通常時で栽培中1つ使えば、すぐ収穫できるタイプ
  /// </summary>
  int useFlag1;
  int useFlag2;

  void Awake () {
    p_use01_touch = this.transform.Find("p_use01/use01back.png").gameObject;
    p_use01_text_left_30_0_matatabi01 = this.transform.Find("p_use01/text_left_30_0_matatabi01").gameObject;
    this.p_use01_touch_button = p_use01_touch.GetComponent<Button>();
    this.p_use01_text_left_30_0_matatabi01_text = p_use01_text_left_30_0_matatabi01.GetComponent<Text>();

    p_buy01_buy = this.transform.Find("p_buy01/buy01back.png").gameObject;
    this.p_buy01_buy_button = p_buy01_buy.GetComponent<Button>();

    p_use02_touch = this.transform.Find("p_use02/use02back.png").gameObject;
    p_use02_text_left_30_0_matatabi01 = this.transform.Find("p_use02/text_left_30_0_matatabi02").gameObject;
    this.p_use02_touch_button = p_use02_touch.GetComponent<Button>();
    this.p_use02_text_left_30_0_matatabi01_text = p_use02_text_left_30_0_matatabi01.GetComponent<Text>();

    p_buy02_buy = this.transform.Find("p_buy02/buy02back.png").gameObject;
    this.p_buy02_buy_button = p_buy02_buy.GetComponent<Button>();

    p_buy01_buy_image = p_buy01_buy.GetComponent<Image>();
    p_buy02_buy_image = p_buy02_buy.GetComponent<Image>();

    // Paths are relative to a Resources folder and have no extension; Resources.Load returns null
    // when no Sprite is found there.
    string f01 = "PNG/buy01back";
    string f02 = "PNG/buy02back";

    p_buy01_buy_image.sprite = Resources.Load<Sprite>(f01);
    p_buy02_buy_image.sprite = Resources.Load<Sprite>(f02);
  }

  /// <summary>
  /// 初期化処理を行って、ウインドウが表示される時に呼び出される
  /// </summary>
  public void init() {
    // 使用ボタンの選択モードをリセット
    useFlag1 = 0;
    useFlag2 = 0;

    // 表示を最新状態へ
    UpdateUI();

    // 値によってボタンの状態を切り替える
    setActiveButton();
  }
	
  /// <summary>
  /// 保有数によってボタンの状態を切り替える
  /// </summary>
  private void setActiveButton() {
    // num_n_mata drives use01 and num_t_mata drives use02; a count of 0 or below disables the
    // button and greys its image, so an item can't be chosen with none left.
    if (SaveData.Instance.num_n_mata > 0) {
      p_use01_touch_button.interactable = true;
      touch01.color = new Color(1.0f,1.0f,1.0f,1.0f);
    } else {
      p_use01_touch_button.interactable = false;
      touch01.color = new Color(0.49019608f,0.49019608f,0.49019608f,1.0f);
    }

    if (SaveData.Instance.num_t_mata > 0) {
      p_use02_touch_button.interactable = true;
      touch02.color = new Color(1.0f,1.0f,1.0f,1.0f);
    } else {
      p_use02_touch_button.interactable = false;
      touch02.color = new Color(0.49019608f,0.49019608f,0.49019608f,1.0f);
    }
  }

  public void UpdateUI() {
    Debug.Log("Matatabiwindow UpdateUI");
    // Each label reads x followed by the count, e.g. x3.
    p_use01_text_left_30_0_matatabi01_text.text= "x" + SaveData.Instance.num_n_mata.ToString();
    p_use02_text_left_30_0_matatabi01_text.text= "x" + SaveData.Instance.num_t_mata.ToString();
  }

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
