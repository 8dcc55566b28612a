using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * 座標　Top
 */
public class TopZahyou : MonoBehaviour
{

	[SerializeField]
	private Text text_right_25_0_np;
	[SerializeField]
	private Text text_left_25_0_sponsorlv;

	// Use this for initialization
	void Start ()
	{
	}
	private void UpdateUI()
	{
		text_right_25_0_np.text = SaveData.Instance.neko_point.ToString();
		text_left_25_0_sponsorlv.text = SaveData.Instance.sponsor_lv.ToString();
	}
	// Update is called once per frame
	void Update ()
	{
		// Redrawn every frame, so SaveData changes show up without notification.
		UpdateUI ();
	}
}
