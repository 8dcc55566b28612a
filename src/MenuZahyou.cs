/*
 * Runs a menu panel with a menu page and a premium page, plus a buy button that starts the premium
 * purchase. SetActive runs after visibility changes. It locks the toggle while the panel is shown
 * and opens the premium page once when fronTukareFlag is 1. It enables the buy button only while
 * premiumFlag is not 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuZahyou : MonoBehaviour
{

	public static MenuZahyou Instance;

	[SerializeField]
	GameObject p_menu;

	[SerializeField]
	GameObject p_premium;

	[SerializeField]
	Toggle tgl;

	[SerializeField]
	Button buy;

	/// <summary>
	/// One-shot request to open the premium page. SetActive clears it before switching pages.
	/// </summary>
	public	int			fronTukareFlag;


	public	void SetActive() {
		Debug.Log ("MenuZahyou SetActive");
		if (gameObject.activeSelf) {
			Debug.Log ("Active");
			Debug.Log ("fronTukareFlag=" + fronTukareFlag);

			tgl.interactable = false;

			if (fronTukareFlag == 1) {
				fronTukareFlag = 0;
				onClick_premium ();
			}

		} else {
			tgl.interactable = true;
		}


		if (SaveData.Instance.premiumFlag == 1) {
			buy.interactable = false;
		} else {
			buy.interactable = true;
		}

	}

	public	void updateButton() {
		if (SaveData.Instance.premiumFlag == 1) {
			buy.interactable = false;
		} else {
			buy.interactable = true;
		}
	}

	public void onClick_buy () {
		Debug.Log ("onClick_buy");
		// Index 9 selects KaShip.buy09, whose success callback calls updateButton here.
		KaShip.ExeFuncBuy (9);
	}


	public void onClick_menu () {
		Debug.Log ("onClick_menu");
		SoundController.Instance.play_pi ();
		p_menu.SetActive (true);
		p_premium.SetActive (false);
	}
	public void onClick_premium () {
		Debug.Log ("onClick_premium");
		SoundController.Instance.play_pi ();
		p_menu.SetActive (false);
		p_premium.SetActive (true);
	}

	// ゲーム開始地点の管理 //////////////////////////////////////////
	void Awake ()
	{
		Instance = this;
		fronTukareFlag = 0;
	}

	// Use this for initialization
	void Start ()
	{
		p_menu.SetActive (true);
		p_premium.SetActive (false);
		this.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
