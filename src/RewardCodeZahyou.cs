/*
 * Shows a fixed reward panel and, when its back button is pressed, hides itself and hands control
 * to StartZahyou.start2. Awake sets Instance, and Start hides the panel until show is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardCodeZahyou : MonoBehaviour 
{
	public	static	RewardCodeZahyou		Instance;

	[SerializeField]
	Text text_right_40_3_np;

	[SerializeField]
	Text text_right_40_3_matatabi;

	void close() {
		this.gameObject.SetActive (false);
	}

	public	void show() {
		Debug.Log("RewardCodeZahyou show");

		this.gameObject.SetActive (true);

		// The displayed amounts are fixed text. show changes no saved values.
		text_right_40_3_np.text = "5000";
		text_right_40_3_matatabi.text = "10";
	}



	// 戻るボタンがおされた  ////////////////////////////////////////////
	public	void onClick_button_back()
	{
		Debug.Log("RewardCodeZahyou onClick_button_back");

		close ();
		StartZahyou.Instance.start2 ();

	}

	// ゲーム開始地点の管理 //////////////////////////////////////////
	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

	}
}
