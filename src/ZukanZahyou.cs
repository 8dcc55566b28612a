/*
 * Controls a two-tab screen, p_zukan and p_rireki, with a toggle that is locked while the screen
 * is active. Start shows the p_zukan tab and then hides the whole screen. SetActive and
 * onClick_rireki call zRireki.UpdateUI, so the p_rireki tab shows current data when reached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * 座標　ZukanZahyou
 */
public class ZukanZahyou : MonoBehaviour
{
	[SerializeField]
	private GameObject p_zukan;
	[SerializeField]
	private GameObject p_rireki;
	[SerializeField]
	private ZRireki zRireki;
	[SerializeField]
	private Toggle tgl;
	public void SetActive()
	{
		if(gameObject.activeSelf)
		{
			tgl.interactable = false;
		}
		else
		{
			tgl.interactable = true;
		}
		// Refreshes the history on every SetActive call, whether the screen is opening or closing.
		zRireki.UpdateUI ();
	}
	public void onClick_rireki()
	{
		SoundController.Instance.play_pi();
		// The refresh runs before the tab is shown, so the p_rireki panel appears already up to
		// date.
		zRireki.UpdateUI ();
		p_zukan.SetActive(false);
		p_rireki.SetActive(true);
	}
	public void onClick_hanazukan()
	{
		SoundController.Instance.play_pi();
		p_zukan.SetActive(true);
		p_rireki.SetActive(false);
	}
	// Use this for initialization
	void Start ()
	{
		p_zukan.SetActive(true);
		p_rireki.SetActive(false);
		// The panels are set before the object is deactivated, so the first time the screen opens
		// it starts on p_zukan.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
