/*
 * Drives a refill window. Awake looks up the child buttons and the price text by hierarchy path
 * and caches their components, and Start hides the window. Each time the window is shown, init
 * computes the water-refill price from Water.Instance and then enables or greys out the refill
 * button and the four joro buttons by comparing SaveData.Instance.neko_point with each price. The
 * window spends nothing itself. Its water price uses the same formula as
 * Water.onClick_button_water_button, so the shown and charged amounts agree if the counters don't
 * change in between.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hosuiwindow : MonoBehaviour {
  /// <summary>
  /// Static, so every instance shares these references and each Awake overwrites them with its own
  /// children.
  /// </summary>
  public static GameObject button_midbot_back;
  public static GameObject np_text;
  public static GameObject button_close;
  public static GameObject button_water;
  public static GameObject button_joro60;
  public static GameObject button_joro120;
  public static GameObject button_joro240;
  public static GameObject button_joro480;

  private Button button_midbot_back_button;
  private Text np_text_text;
  private Button button_close_button;
  private Button button_water_button;
  private Button button_joro60_button;
  private Button button_joro120_button;
  private Button button_joro240_button;
  private Button button_joro480_button;

  /// <summary>
  /// 補給するのに必要なねこポイント
  /// </summary>
  int np;
  


  void Awake () {
    // Find paths must match the prefab hierarchy exactly; a missing child makes Find return null
    // and .gameObject then throws here.
    button_midbot_back = this.transform.Find("button_midbot_back.png").gameObject;
    button_close = this.transform.Find("button_close.png").gameObject;
    button_water = this.transform.Find("p_button/button_water.png").gameObject;
    np_text = this.transform.Find("p_button/button_water.png/np_text").gameObject;
    button_joro60 = this.transform.Find("p_button/button_joro60.png").gameObject;
    button_joro120 = this.transform.Find("p_button/button_joro120.png").gameObject;
    button_joro240 = this.transform.Find("p_button/button_joro240.png").gameObject;
    button_joro480 = this.transform.Find("p_button/button_joro480.png").gameObject;
    this.button_midbot_back_button = button_midbot_back.GetComponent<Button>();
    this.button_close_button = button_close.GetComponent<Button>();
    this.button_water_button = button_water.GetComponent<Button>();
    this.np_text_text = np_text.GetComponent<Text>(); 

    this.button_joro60_button = button_joro60.GetComponent<Button>();
    this.button_joro120_button = button_joro120.GetComponent<Button>();
    this.button_joro240_button = button_joro240.GetComponent<Button>();
    this.button_joro480_button = button_joro480.GetComponent<Button>();

  }

	/// <summary>
	/// ウインドウが表示されたら呼び出される
	/// 必要なねこポイントを計算して、足りているかチェックするので実行時に呼び出す
	/// </summary>
	public void init() {
		Debug.Log("Hosuiwindow init");
		Debug.Log("water_Max    =" + Water.Instance.water_Max);
		Debug.Log("water_counter=" + Water.Instance.water_counter);
		// Price is the missing water divided by 60 with integer truncation: water_Max 600 and
		// water_counter 450 give 150 / 60 = 2 points, and a deficit under 60 costs 0.
		np = Water.Instance.water_Max - Water.Instance.water_counter;
		np = np / 60;

		np_text_text.text = np.ToString();

		setActiveButton();
	}
	
	/// <summary>
	/// ねこポイントの残量をチェックして、ボタンの状態をアクティブを切り替えるメソッド
	/// </summary>
	private void setActiveButton() {
		
		// 水を補給するのに必要なねこポイントを計算
		if (SaveData.Instance.neko_point >= np) {
			// Affordable shows white price text; unaffordable disables the button and greys the
			// text.
			button_water_button.interactable = true;
			np_text_text.color = new Color(1.0f,1.0f,1.0f,1.0f);
		} else {
			button_water_button.interactable = false;
			np_text_text.color = new Color(0.49019608f,0.49019608f,0.49019608f,1.0f);
		}
		
		// machineData rows 0 to 3 pair with joro60, joro120, joro240 and joro480 in that order,
		// the same rows Water.onClick_button_joro reads with index - 1; the table needs at least
		// four rows or this throws.
		int cost = CSVData.machineData[0].machine_cost;
		if (SaveData.Instance.neko_point >= cost) {
			button_joro60_button.interactable = true;
		} else {
			button_joro60_button.interactable = false;
		}
		cost = CSVData.machineData[1].machine_cost;
		if (SaveData.Instance.neko_point >= cost) {
			button_joro120_button.interactable = true;
		} else {
			button_joro120_button.interactable = false;
		}
		cost = CSVData.machineData[2].machine_cost;
		if (SaveData.Instance.neko_point >= cost) {
			button_joro240_button.interactable = true;
		} else {
			button_joro240_button.interactable = false;
		}
		cost = CSVData.machineData[3].machine_cost;
		if (SaveData.Instance.neko_point >= cost) {
			button_joro480_button.interactable = true;
		} else {
			button_joro480_button.interactable = false;
		}
	}
	// Use this for initialization
	void Start () {
		// Hidden at startup after Awake has cached the references; callers activate it and then
		// call init.
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
