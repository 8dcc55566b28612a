/*
 * Shows a harvest result. SyuukakuData carries resource paths for three tane images and one flower
 * image, plus two descriptions and an np text. Awake caches the named children and their
 * components, UpdateUI copies a SyuukakuData onto them, and Start hides the panel. The static
 * fields point to the children of the most recently awakened panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;

/// <summary>
/// Every field starts as null. A tane path equal to string.Empty hides that image.
/// </summary>
public class SyuukakuData
{
	public string syuukakutane01 = null;
	public string syuukakutane02 = null;
	public string syuukakutane03 = null;

	public string syuukakuflower01 = null;
	public string setumei01 = null;
	public string setumei02 = null;
	public string np = null;
}
public class Syuukaku : MonoBehaviour
{
	//ゲームオブジェクト
	public static GameObject text_center_30_2_setumei01;
	public static GameObject text_center_30_2_setumei02;
	public static GameObject text_right_25_2_np;
	public static GameObject button_midbot_back;
	public static GameObject button_close;
	public static GameObject syuukakutane01;
	public static GameObject syuukakutane02;
	public static GameObject syuukakutane03;
	public static GameObject syuukakuflower01;

	Text text_center_30_2_setumei01_text;
	Text text_center_30_2_setumei02_text;
	Text text_right_25_2_np_text;
	Button button_midbot_back_button;
	Button button_close_button;
	Image syuukakutane01_image;
	Image syuukakutane02_image;
	Image syuukakutane03_image;
	Image syuukakuflower01_image;

	public void UpdateUI(SyuukakuData data){
		// An empty path makes the image fully transparent. A null path is not string.Empty, so it
		// leaves the image opaque.
		if (data.syuukakutane01 == string.Empty) {
			syuukakutane01_image.color = new Color(0f, 0f, 0f, 0f);
		} else {
			syuukakutane01_image.color = new Color(1f, 1f, 1f, 1f);
		}
		if (data.syuukakutane02 == string.Empty) {
			syuukakutane02_image.color = new Color(0f, 0f, 0f, 0f);
		} else {
			syuukakutane02_image.color = new Color(1f, 1f, 1f, 1f);
		}
		if (data.syuukakutane03 == string.Empty) {
			syuukakutane03_image.color = new Color(0f, 0f, 0f, 0f);
		} else {
			syuukakutane03_image.color = new Color(1f, 1f, 1f, 1f);
		}
		// Sprites are loaded for every slot after the visibility is set, including hidden ones.
		syuukakutane01_image.sprite = Resources.Load<Sprite>(data.syuukakutane01);
		syuukakutane02_image.sprite = Resources.Load<Sprite>(data.syuukakutane02);
		syuukakutane03_image.sprite = Resources.Load<Sprite>(data.syuukakutane03);

		// The flower image and texts are always shown. A null text or path passes straight
		// through.
		syuukakuflower01_image.sprite = Resources.Load<Sprite>(data.syuukakuflower01);
		text_center_30_2_setumei01_text.text = data.setumei01;
		text_center_30_2_setumei02_text.text = data.setumei02;
		text_right_25_2_np_text.text = data.np;
	}

	void Awake ()
	{
		// Children are located by exact name, including the ".png" suffix where present, so
		// renaming a child breaks this lookup.
		text_center_30_2_setumei01 = this.transform.Find ("text_center_30_2_setumei01").gameObject;
		text_center_30_2_setumei02 = this.transform.Find ("text_center_30_2_setumei02").gameObject;
		text_right_25_2_np = this.transform.Find ("text_right_25_2_np").gameObject;
		button_midbot_back = this.transform.Find ("button_midbot_back.png").gameObject;
		button_close = this.transform.Find ("button_close.png").gameObject;
		syuukakutane01 = this.transform.Find ("syuukakutane01.png").gameObject;
		syuukakutane02 = this.transform.Find ("syuukakutane02.png").gameObject;
		syuukakutane03 = this.transform.Find ("syuukakutane03.png").gameObject;
		syuukakuflower01 = this.transform.Find ("syuukakuflower01.png").gameObject;
		
		text_center_30_2_setumei01_text = text_center_30_2_setumei01.GetComponent<Text>();
		text_center_30_2_setumei02_text = text_center_30_2_setumei02.GetComponent<Text>();
		text_right_25_2_np_text = text_right_25_2_np.GetComponent<Text>();
		button_midbot_back_button = button_midbot_back.GetComponent<Button>();
		button_close_button = button_close.GetComponent<Button>();
		syuukakutane01_image = syuukakutane01.GetComponent<Image>();
		syuukakutane02_image = syuukakutane02.GetComponent<Image>();
		syuukakutane03_image = syuukakutane03.GetComponent<Image>();
		syuukakuflower01_image = syuukakuflower01.GetComponent<Image>();
	}
	
	void Start ()
	{
        // The panel starts hidden once Awake has cached its children.
        this.gameObject.SetActive (false);		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
