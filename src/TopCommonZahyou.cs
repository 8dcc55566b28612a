/*
 * A header bar that copies the player's point total and sponsor level from SaveData into two text
 * fields every frame. onClick_debug adds 40 to num_t_mata and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * 座標　TopCommon
 */
public class TopCommonZahyou : MonoBehaviour
{

	[SerializeField]
	private Text text_right_25_0_np;
	[SerializeField]
	private Text text_left_25_0_sponsorlv;

	public void onClick_debug()
	{
		// Save runs right after the change, so the added amount is stored at once.
		SaveData.Instance.num_t_mata += 40;
		SaveData.Instance.Save();
	}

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
		// Because this refreshes every frame, any change to SaveData shows up without a separate
		// notification.
		UpdateUI ();
	}
}
