/*
 * Switches a window area between five sub-panels, or none, according to a PWindow value. setState
 * activates exactly one panel, or none for p_non, and then initialises it. Saibaiset is reached
 * through its static Instance; the others use serialized references. p_syuukaku and p_non also
 * restart an animator state. Most button handlers play a sound, close the panels with p_non, and
 * then hand the action to Water or KaShip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/**
 * ウィンドウ
 */
public class WindowZahyou : MonoBehaviour
{
	/// <summary>
	/// p_non means no panel is shown. Choosing it also sets interactableFlag to 1 on
	/// SaibaiZahyou02's button_midbot_syuukakusuru_button_ct.
	/// </summary>
	public enum PWindow { p_syuukaku, p_saibaiset, p_saibairireki, p_hosuiwindow, p_matatabiwindow, p_non };
	/// <summary>
	/// Fetched from this object in Awake. setState uses it for p_syuukaku and p_non, so those calls
	/// throw if made before Awake.
	/// </summary>
	private Animator animator;
	[SerializeField]
	public GameObject p_syuukaku;
	[SerializeField]
	public GameObject p_saibaiset;
	[SerializeField]
	public GameObject p_saibairireki;
	[SerializeField]
	public GameObject p_hosuiwindow;
	[SerializeField]
	public GameObject p_matatabiwindow;
	[SerializeField]
	public Syuukaku syuukaku;
	[SerializeField]
	public Saibairireki saibairireki;
	[SerializeField]
	public Matatabiwindow matatabiwindow;
	[SerializeField]
	public Saibaiset saibaiset;
	[SerializeField]
	public Hosuiwindow hosuiwindow;
	[SerializeField]
	private Button button_midbot_back;
	public void setState(WindowZahyou.PWindow pw) {
		switch (pw) {
		case PWindow.p_syuukaku:
			// Play with layer 0 and normalized time 0 restarts the show animation from its first
			// frame, even if it is already playing.
			animator.Play ("syuukaku@show", 0, 0);
			p_syuukaku.SetActive (true);
			p_saibaiset.SetActive (false);
			p_saibairireki.SetActive (false);
			p_hosuiwindow.SetActive (false);
			p_matatabiwindow.SetActive (false);
			break;
		case PWindow.p_saibaiset:
			p_syuukaku.SetActive (false);
			p_saibaiset.SetActive (true);
			p_saibairireki.SetActive (false);
			p_hosuiwindow.SetActive (false);
			p_matatabiwindow.SetActive (false);
			// This case uses the static Saibaiset.Instance rather than the serialized saibaiset
			// field. Initialisation runs after the panel is active.
			Saibaiset.Instance.init ();
			break;
		case PWindow.p_saibairireki:
			p_syuukaku.SetActive (false);
			p_saibaiset.SetActive (false);
			p_saibairireki.SetActive (true);
			p_hosuiwindow.SetActive (false);
			p_matatabiwindow.SetActive (false);
			saibairireki.UpdateUI ();
			break;
		case PWindow.p_hosuiwindow:
			p_syuukaku.SetActive (false);
			p_saibaiset.SetActive (false);
			p_saibairireki.SetActive (false);
			p_hosuiwindow.SetActive (true);
			p_matatabiwindow.SetActive (false);
			hosuiwindow.init ();
			break;
		case PWindow.p_matatabiwindow:
			p_syuukaku.SetActive (false);
			p_saibaiset.SetActive (false);
			p_saibairireki.SetActive (false);
			p_hosuiwindow.SetActive (false);
			p_matatabiwindow.SetActive (true);
			matatabiwindow.init();
			break;
		case PWindow.p_non:
			animator.Play ("syuukaku@idle", 0, 0);
			// Depends on SaibaiZahyou02.Instance being set whenever the window returns to no
			// panel.
			SaibaiZahyou02.Instance.button_midbot_syuukakusuru_button_ct.interactableFlag = 1;
			p_syuukaku.SetActive (false);
			p_saibaiset.SetActive (false);
			p_saibairireki.SetActive (false);
			p_hosuiwindow.SetActive (false);
			p_matatabiwindow.SetActive (false);
			break;
		// Any other value does nothing, so the current panel stays showing.
		default:
			break;
		}
	}
	private void onClick_button_midbot_back()
	{

	}
	public void onClick_SaiBaiSuru01()
	{
	}
	public void onClick_SaiBaiSuru02()
	{
		setState (PWindow.p_non);
	}
	public void onClick_syuuKaku()
	{

	}
	public void onClick_SyuukakuModoru()
	{
		Debug.Log("onClick_SyuukakuModoru");
		SoundController.Instance.play_pirori ();
		setState (PWindow.p_non);
		// setTukare runs only after the panels have closed and the idle animation has started.
		SaibaiZahyou02.Instance.setTukare ();
	}
	public void onClick_modoru() {
		Debug.Log("onClick_modoru");
		SoundController.Instance.play_pirori ();
		setState (PWindow.p_non);
	}
	public void onClick_button_water_button() {
		Debug.Log ("onClick_button_water_button");
		SoundController.Instance.play_pirori ();
		setState (PWindow.p_non);
		Water.Instance.onClick_button_water_button ();
	}
	public void onClick_button_joro(int min) {
		Debug.Log ("onClick_button_joro min=" + min);
		SoundController.Instance.play_pirori ();
		setState (PWindow.p_non);
		Water.Instance.onClick_button_joro (min);
	}
	/// <summary>
	/// Closes the window before the sound plays, the reverse of the water handlers. Both run in the
	/// same frame.
	/// </summary>
	public void onClick_useMatatabi(int type) {
		setState (PWindow.p_non);
		Debug.Log ("onClick_useMatatabi type=" + type);
		SoundController.Instance.play_pirori ();
		Water.Instance.onClick_useMatatabi(type);
	}
	public void onClick_buyMatatabiN() {
		setState (PWindow.p_non);
		// Closes the window and passes 1 to KaShip.ExeFuncBuy. onClick_buyMatatabiT passes 2
		// instead. Neither handler plays a sound.
		KaShip.ExeFuncBuy (1);
	}
	public void onClick_buyMatatabiT() {
		setState (PWindow.p_non);
		KaShip.ExeFuncBuy (2);
	}
	public void onClick_saibaiRireki()
	{

	}
	public void onClick_Matatabi()
	{

	}
	public void onClick_Mizu()
	{

	}
	void Awake() {
		animator = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
