/*
 * Shows one of five popup panels, chosen by AlertType, and routes its buttons back to actions the
 * caller supplies. Callers fill an AlertViewOptions and call the static show, which passes it to
 * Instance.updateUI. updateUI stores the three delegates, replacing any from the previous popup,
 * and activates only the matching panel. Button handlers play a sound, run the stored action if it
 * is set, and close every panel. Instance is assigned in Start, so calling show before this
 * object's Start throws a NullReferenceException.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Options for one popup: which panel to show, plus optional callbacks for the back, video and code
/// buttons. Callbacks left unset stay null and are skipped.
/// </summary>
public class AlertViewOptions {
	public AlertType type;
	public System.Action modoruDelegate;
	public System.Action dougaDelegate;
	public System.Action codeDelegate;
}
/**
 * ウィンドウ02
 */
public class Window02Zahyou : MonoBehaviour
{
	public static Window02Zahyou Instance;
	[SerializeField]
	public GameObject p_bonus;//ボーナスもらう
	[SerializeField]
	public GameObject p_shoplvup;//お店レベルアップ
	[SerializeField]
	public GameObject p_kanryou;//完了
	[SerializeField]
	public GameObject p_code;//支援コード入力
	[SerializeField]
	public GameObject p_cerror;//コードエラー
	/// <summary>
	/// Holds the delegates from the most recent show. The next show overwrites all three, even with
	/// null, so callbacks from an earlier popup never fire for a new one.
	/// </summary>
	public System.Action modoruDelegate;
	public System.Action dougaDelegate;
	public System.Action codeDelegate;
	public static void show(AlertViewOptions optin) {
		Debug.Log("Window02Zahyou show " + optin.type);
		Instance.updateUI (optin);
	}
	public void updateUI(AlertViewOptions optin) {
		Debug.Log("Window02Zahyou updateUI " + optin.type);
		modoruDelegate = optin.modoruDelegate;
		dougaDelegate = optin.dougaDelegate;
		codeDelegate = optin.codeDelegate;
		// The delegates are already replaced before this switch. An AlertType not listed here
		// leaves the panels unchanged.
		switch (optin.type) {
		case AlertType.p_bonus:
			p_bonus.SetActive (true);
			p_shoplvup.SetActive (false);
			p_kanryou.SetActive (false);
			p_code.SetActive (false);
			p_cerror.SetActive (false);
			break;
		case AlertType.p_shoplvup:
			p_bonus.SetActive (false);
			p_shoplvup.SetActive (true);
			p_kanryou.SetActive (false);
			p_code.SetActive (false);
			p_cerror.SetActive (false);
			break;
		case AlertType.p_kanryou:
			p_bonus.SetActive (false);
			p_shoplvup.SetActive (false);
			p_kanryou.SetActive (true);
			p_code.SetActive (false);
			p_cerror.SetActive (false);
			break;			
		case AlertType.p_code:
			p_bonus.SetActive (false);
			p_shoplvup.SetActive (false);
			p_kanryou.SetActive (false);
			p_code.SetActive (true);
			p_cerror.SetActive (false);
			break;
		case AlertType.p_cerror:
			Debug.Log("Window02Zahyou updateUI p_cerror");
			p_bonus.SetActive (false);
			p_shoplvup.SetActive (false);
			p_kanryou.SetActive (false);
			p_code.SetActive (false);
			p_cerror.SetActive (true);
			break;
		}
	}
	/// <summary>
	/// Behaves the same as onClick_button_modoru: it runs modoruDelegate and then closes.
	/// </summary>
	public void onClick_button_bonusback()
	{
		Debug.Log("Window02Zahyou onClick_button_bonusback");
		SoundController.Instance.play_pirori ();
		if (modoruDelegate != null) modoruDelegate();
		close ();
	}
	public void onClick_button_modoru()
	{
		Debug.Log("Window02Zahyou onClick_button_modoru");
		SoundController.Instance.play_pirori ();
		if (modoruDelegate != null) modoruDelegate();
		close ();
	}
	public void onClick_button_douga()
	{
		Debug.Log("Window02Zahyou onClick_button_douga");
		SoundController.Instance.play_pirori ();
		// Fires only when the caller supplied dougaDelegate. Otherwise the button just closes the
		// popup.
		if (dougaDelegate != null) dougaDelegate();
		close ();
	}
	public void onClick_button_code()
	{
		Debug.Log("Window02Zahyou onClick_button_code");
		SoundController.Instance.play_pirori ();
		// Unlike the other handlers, this closes first and invokes afterwards. A codeDelegate that
		// opens another popup, such as the code error panel, therefore stays visible instead of
		// being hidden by close.
		close ();
		if (codeDelegate != null) codeDelegate();
	}

	private void close()
	{
		p_bonus.SetActive (false);
		p_shoplvup.SetActive (false);
		p_kanryou.SetActive (false);
		p_code.SetActive (false);
		p_cerror.SetActive (false);
	}
	// Use this for initialization
	void Start ()
	{
		Instance = this;
		p_bonus.SetActive (false);
		p_shoplvup.SetActive (false);
		p_kanryou.SetActive (false);
		p_code.SetActive (false);
		p_cerror.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
