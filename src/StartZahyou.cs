using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Mail;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * 座標　Start
 */
public class StartZahyou : MonoBehaviour
{
	[SerializeField]
	private GameObject button_code;
	[SerializeField]
	private GameObject button_restore;
	private Button button_code_button;
	private Image button_code_image;
	public static StartZahyou Instance;
	private string url = "http://studio.example/%e3%82%a2%e3%83%97%e3%83%aa%e5%88%a9%e7%94%a8%e8%a6%8f%e7%b4%84";
	private int count;
	public void onClick_restore()
	{
		Debug.Log("StartZahyou onClick_restore");
		Purchaser.Instance.RestorePurchases ();
	}
	public void onClick_code()
	{
		Debug.Log("StartZahyou onClick_code");
		Scode.Instance.showInputCode ();
	}
	public void onClick_start()
	{
		gameObject.SetActive(false);
	}
	public void onClick_info()
	{
		Link (url);
	}
	public void Link( string url )
	{
		Application.OpenURL( url );
	}


	IEnumerator GetCSV()
	{
		Debug.Log("GetCSV");
		#if UNITY_ANDROID
		Debug.Log("GetCSV UNITY_ANDROID");
		string url = "http://banner.studio.example/banner/neko_bachi/banner_android.csv";
		#else
		string url = "http://banner.studio.example/banner/neko_bachi/banner_ios.csv";
		#endif
		Debug.Log("url=" + url);

		var www = new WWW (url);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) yield break;
		string t = www.text;

		CSVRead.ReadBunner (t);

		GetBannerALL ();
	}

	/// <summary>
	/// バナー取得
	/// </summary>
	IEnumerator StartImageDownLoader()
	{
		Debug.Log("StartImageDownLoader Start");
		string url = "http://banner.studio.example/banner/neko_bachi/banner_theia.png";

		var www = new WWW (url);
		yield return www;
	}

	void GetBannerALL()
	{
		Debug.Log ("GetBannerALL");
		for (int i = 0; i < CSVData.bunnerDataList.Count; i++) {
			StartCoroutine (GetBunner(CSVData.bunnerDataList[i]));
		}
	}

	IEnumerator GetBunner(BunnerData data)
	{
		Debug.Log ("GetBunner " + data.banner_icon);

		string url = "http://banner.studio.example/banner/neko_bachi/" + data.banner_icon;
		Debug.Log("url=" + url);
		var www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) data.tex = www.textureNonReadable;
		count++;
		if (count >= CSVData.bunnerDataList.Count) {
			BannerController.Instance.Init ();
		}
	}
	public void start2()
	{
		int i = PlayerPrefs.GetInt ("k_scode_flag", 0);
		if (i == 0) {
			button_code.SetActive (true);
		} else {
			button_code.SetActive (false);
		}
		button_restore.SetActive (false);
		gameObject.SetActive(true);
	}

	void Awake() {
		Debug.Log ("StartZahyou Awake");
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log ("StartZahyou Start");
		count = 0;
		StartCoroutine (GetCSV ());
		int i = PlayerPrefs.GetInt ("k_scode_flag", 0);
		if (i == 0) {
			button_code.SetActive (true);
		} else {
			button_code.SetActive (false);
		}
		button_restore.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
