using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.Networking;
using UnityEngine.UI;

/**
 * 支援コード
 */
public class Scode : MonoBehaviour
{
	public static Scode Instance;
	[DllImport("__Internal")] private static extern int sampleMethod6();
	[DllImport("__Internal")] private static extern float sampleMethod7();
	[DllImport("__Internal")] private static extern bool sampleMethod8();
	[DllImport("__Internal")] private static extern string sampleMethod9();

	private int scode_flag;
	public string inputCode;
	private static Action cn;
	private static Action co;
	public void delegateInputCode()
	{
		{
			Debug.Log ("Scode delegateInputCode");
			scode_flag = PlayerPrefs.GetInt ("k_scode_flag", 0);
			Debug.Log("scode_flag=" + scode_flag);
			if (scode_flag == 0 && inputCode != null) {
				StartCoroutine (GetText (inputCode));
			} else {
				Debug.Log ("付与済みまたはnull");
				showInputCodeError ();
			}
		}
	}

	public void updateInputCode(string s)
	{
		Debug.Log ("Scode updateInputCode s=" + s);
		inputCode = s;
	}

	public void showInputCode()
	{
		Debug.Log ("Menu showInputCode");
		Window02Zahyou.show (new AlertViewOptions () {
			type = AlertType.p_code,
			modoruDelegate = () =>
			{
				Debug.Log("modoruDelegate");
			},
			codeDelegate = () =>
			{
				Debug.Log("codeDelegate");
				delegateInputCode();
			}
		});
	}

	public void showInputCodeError()
	{
		Debug.Log ("Menu showInputCodeError");
		Window02Zahyou.show (new AlertViewOptions () {
			type = AlertType.p_cerror,
			modoruDelegate = () =>
			{
				Debug.Log("showInputCodeError modoruDelegate");
			}
		});
	}

	public static string GetDeviceId()
	{
		Debug.Log ("Scode GetDeviceId");
		#if UNITY_ANDROID
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			AndroidJavaObject activity=jc.GetStatic<AndroidJavaObject>("currentActivity");
			using (AndroidJavaObject context=activity.Call<AndroidJavaObject>("getApplicationContext")){
				return null;
			}
		}
		#else
		return null;
		#endif
	}
	private void kanryou()
	{
		RewardCodeZahyou.Instance.show ();//支援コード
	}
	private void fuyo()
	{
		SaveData.Instance.neko_point += 5000;
		if (SaveData.Instance.neko_point > 999999) {
			SaveData.Instance.neko_point = 999999;
		}
		SaveData.Instance.num_t_mata += 10;
		SaveData.Instance.Save ();
		kanryou ();
	}

	IEnumerator GetText(string code)
	{
		Debug.Log ("Scode GetText");
		string url="http://codes.example/scode/update_android_nekobachi.php?code=" + Uri.EscapeDataString (code);
		Debug.Log ("url=" + url);
		UnityWebRequest request = UnityWebRequest.Get (url);
		yield return request.Send ();
		Debug.Log("responseCode= " + request.responseCode);
		if (request.isError) {
			Debug.Log (request.error);
			showInputCodeError ();
		} else {
			if (request.responseCode == 200) {
				string text = request.downloadHandler.text;
				Debug.Log ("GetText text=" + text);
				if (text == "1") {
					Debug.Log ("Scode 付与");
					fuyo ();
					scode_flag = 1;
					PlayerPrefs.SetInt ("k_scode_flag", scode_flag);
				} else {
					Debug.Log ("Scode なんかエラー出た");
					showInputCodeError ();
				}
			} else {
				showInputCodeError ();
			}
		}
		request.Dispose ();
		Debug.Log ("Scode GetText end ---");
	}

	private void CheckScode()
	{
		Debug.Log ("Scode CheckScode");
		string s = null;
		#if UNITY_IPHONE
		Debug.Log("UNITY_IPHONE");
		#elif UNITY_ANDROID
		Debug.Log("UNITY_ANDROID");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		s = jo.Call<string>("hoge");
		#endif
		Debug.Log ("s=" + s);
		int keta = s.Length;

		scode_flag = PlayerPrefs.GetInt ("k_scode_flag", 0);
		Debug.Log("scode_flag=" + scode_flag);
		if (scode_flag == 0 && keta == 8 ) {
			StartCoroutine (GetText (s));
		} else {
			Debug.Log ("付与済みまたはnull");
		}
	}
	private void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log ("Scode OnApplicationPause pauseStatus=" + pauseStatus);
	}

	void Awake() {
		Debug.Log ("Scode Awake");
		Instance = this;
	}

	void Start () {
		Debug.Log ("Scode Start");
	}

	void Update () {

	}
}
