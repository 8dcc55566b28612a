/*
 * Drives a detail popup for one flower. Start hides the panel. UpdateUI plays a sound, loads two
 * sprites by resource path, copies the FlowerData name, texts, point and time into the labels, and
 * then shows the panel. onClick_close plays the same sound and hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public enum AlertType {
	p_bonus,
	p_shoplvup,
	p_kanryou,
	p_code,
	p_cerror,
}


public class ZSyousai : MonoBehaviour {

	[SerializeField]
	private Image flower1;
	[SerializeField]
	private Image tane;
	[SerializeField]
	private Text txt01;
	[SerializeField]
	private Text txt02;
	[SerializeField]
	private Text fname;
	[SerializeField]
	private Text fnp;
	[SerializeField]
	private Text ftime;

	public void onClick_close(){
		Debug.Log("onClick_close");
		SoundController.Instance.play_pirori();
		gameObject.SetActive (false);
	}


	public void UpdateUI(FlowerData data) {
		Debug.Log("ZSyousai UpdateUI");
		SoundController.Instance.play_pirori();

		// flower_number and flower_tane are used as given, with no +1 offset, so 3 gives
		// PNG/syousai_flower03.
		string sName = string.Format("PNG/syousai_flower{0:D2}", data.flower_number);

		this.flower1.sprite = Resources.Load<Sprite>(sName);

		sName = string.Format("PNG/kyoutuutane{0:D2}", data.flower_tane);

		this.tane.sprite = Resources.Load<Sprite>(sName);

		this.fname.text = data.flower_name;
		this.txt01.text = data.flower_txt01;
		this.txt02.text = data.flower_txt02;
		this.fnp.text = data.flower_point.ToString();
		this.ftime.text = data.flower_time.ToString();

		// The panel is activated last, so it appears only after every field has been filled.
		gameObject.SetActive(true);
	}


	void Start () {
		gameObject.SetActive(false);
	}


	void Update () {
	}
}
