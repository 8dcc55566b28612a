/*
 * Controls the shop screen with two panels: p_npshop is always shown and p_kakin is layered on top
 * when chosen. SetActive locks the toggle while the screen is active. If fronTukareFlag is 1 at
 * that moment, it opens the p_kakin view once and then clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/**
 * ショップ
 */
public class ShopZahyou : MonoBehaviour
{
	public static ShopZahyou Instance;
	[SerializeField]
	private GameObject p_npshop;
	[SerializeField]
	private GameObject p_kakin;
	[SerializeField]
	private Toggle tgl;
	/// <summary>
	/// A value of 1 makes the next SetActive on an active screen jump to p_kakin. It is reset to 0
	/// as it is used.
	/// </summary>
	public int fronTukareFlag;

	public void SetActive()
	{
		Debug.Log("ShopZahyou SetActive");
		// activeSelf is read when the method is called, so the result depends on the active state
		// at that moment. An active screen disables the toggle and an inactive one re-enables it.
		if(gameObject.activeSelf)
		{
			Debug.Log("Active");
			tgl.interactable = false;
			Debug.Log("fronTukareFlag=" + fronTukareFlag);
			if(fronTukareFlag == 1)
			{
				fronTukareFlag = 0;
				onClick_kakin();
			}
		}
		else
		{
			tgl.interactable = true;
		}
	}
	public void onClick_npshop()
	{
		SoundController.Instance.play_pi();
		p_npshop.SetActive(true);
		p_kakin.SetActive(false);
	}
	public void onClick_kakin()
	{
		SoundController.Instance.play_pi();
		p_npshop.SetActive(true);
		p_kakin.SetActive(true);
	}

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// Hides the whole screen at first, with only p_npshop left showing inside it.
		gameObject.SetActive(false);
		p_npshop.SetActive(true);
		p_kakin.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
