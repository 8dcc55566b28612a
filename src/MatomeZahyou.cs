/*
 * Runs a three-tab panel where exactly one of the tane, esa and hachi pages is visible at a time.
 * Start shows the tane page and hides the whole panel. SetActive runs after visibility changes: it
 * locks the toggle and emits on OnTimeChanged while the panel is shown, so subscribers can
 * refresh, and unlocks the toggle when the panel is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

public class MatomeZahyou : MonoBehaviour
{

	public static MatomeZahyou Instance;

	[SerializeField]
	GameObject p_tane;

	[SerializeField]
	GameObject p_esa;

	[SerializeField]
	GameObject p_hachi;

	[SerializeField]
	Toggle tgl;

	/// <summary>
	/// Pushes 1 each time SetActive finds the panel active.
	/// </summary>
	private Subject<int> timerSubject = new Subject<int>();
	public IObservable<int> OnTimeChanged { get { return timerSubject; } }

	public	void SetActive() {
		Debug.Log ("MatomeZahyou SetActive");
		if (gameObject.activeSelf) {
			Debug.Log ("Active");
			tgl.interactable = false;
			Instance.timerSubject.OnNext (1);

		} else {
			tgl.interactable = true;
		}
	}
		
	public void onClick_tane () {
		Debug.Log ("onClick_tane");
		SoundController.Instance.play_pi ();
		p_tane.SetActive (true);
		p_esa.SetActive (false);
		p_hachi.SetActive (false);
	}
	public void onClick_esa () {
		Debug.Log ("onClick_tane");
		SoundController.Instance.play_pi ();
		p_tane.SetActive (false);
		p_esa.SetActive (true);
		p_hachi.SetActive (false);
	}
	public void onClick_hachi () {
		Debug.Log ("onClick_tane");
		SoundController.Instance.play_pi ();
		p_tane.SetActive (false);
		p_esa.SetActive (false);
		p_hachi.SetActive (true);
	}


	// ゲーム開始地点の管理 //////////////////////////////////////////
	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		p_tane.SetActive (true);
		p_esa.SetActive (false);
		p_hachi.SetActive (false);
		this.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
