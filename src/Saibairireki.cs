/*
 * Shows the three most recent records from CSVData.rirekiDataList in three RirekiCell views. Awake
 * caches two child objects and fills the cells with sample values. UpdateUI takes up to the last
 * three records, oldest first. It turns each record into a RirekiCellData of sprite paths and
 * display names, looked up in the CSVData lists, and passes it to its cell. Start hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;

public class Saibairireki : MonoBehaviour
{
	//ボタン
	public static GameObject mid_saibairirekiback;
	public static GameObject button_close;
	
	Button mid_saibairirekiback_button;
	Button button_close_button;
	[SerializeField] private RirekiCell p_saibaiset01;
	[SerializeField] private RirekiCell p_saibaiset02;
	[SerializeField] private RirekiCell p_saibaiset03;

	/// <summary>
	/// These three objects are reused on every UpdateUI call. The empty branch resets only flower
	/// and the four name texts, so t_np and the stane fields keep whatever the previous record set.
	/// </summary>
	RirekiCellData data1 = new RirekiCellData ();			
	RirekiCellData data2 = new RirekiCellData ();			
	RirekiCellData data3 = new RirekiCellData ();			
	
	
	void Awake ()
	{
		mid_saibairirekiback = this.transform.Find ("mid_saibairirekiback.png").gameObject;
		button_close = this.transform.Find ("button_close.png").gameObject;

		mid_saibairirekiback_button = mid_saibairirekiback.GetComponent<Button>();
		button_close_button = button_close.GetComponent<Button>();

		// One object is handed to all three cells, and only tane01 changes between the calls.
		RirekiCellData data = new RirekiCellData ();

		data.flower = "PNG/sample03";
		data.tane01 = "tane1111";

		p_saibaiset01.UpdateUI(data);

		data.tane01 = "tane2222";
		p_saibaiset02.UpdateUI(data);

		data.tane01 = "tane333";
		p_saibaiset03.UpdateUI(data);
	}

	public void UpdateUI(){
		Debug.Log ("Saibairireki UpdateUI");

		RirekiData w1;
		RirekiData w2;
	    RirekiData w3;

		int c = CSVData.rirekiDataList.Count;

		Debug.Log ("count=" +c);

		// Picks the last three entries in list order. For example, c=5 gives indexes 2, 3 and 4;
		// c=2 gives 0 and 1 with w3 null; c=0 leaves all three null.
		if (c >= 3) {
			w1 = CSVData.rirekiDataList [c - 3];
			w2 = CSVData.rirekiDataList [c - 2];
			w3 = CSVData.rirekiDataList [c - 1];
		} else if (c >= 2) {
			w1 = CSVData.rirekiDataList [c - 2];
			w2 = CSVData.rirekiDataList [c - 1];
			w3 = null;
		} else if (c >= 1) {
			w1 = CSVData.rirekiDataList [c - 1];
			w2 = null;
			w3 = null;
		} else {
			w1 = null;
			w2 = null;
			w3 = null;
		}
			
		if (w1 != null) {
			// The flower number is zero-based while the sprite names count from one with two
			// digits, so flower 4 loads "PNG/kyoutuuflower05".
			data1.flower = string.Format("PNG/kyoutuuflower{0:D2}", (w1.flower + 1));
			// The record's tane01, tane02, hachi and esa values are used directly as zero-based
			// indexes into the CSVData lists.
			data1.t_tane01 = CSVData.taneDataList [w1.tane01].tane_name;
			data1.t_tane02 = CSVData.taneDataList [w1.tane02].tane_name;
			data1.t_hachi = CSVData.hachiDataList [w1.hachi].hachi_name;
			data1.t_esa = CSVData.esaDataList [w1.esa].esa_name;
			data1.t_np = w1.np.ToString();

			// An atane value of -1 marks an empty slot and gives an empty path. Any other value is
			// shifted by one, so 0 becomes "PNG/kyoutuutane01".
			if (w1.atane [0] == -1) {
				data1.stane01 = string.Empty;
			} else {
				data1.stane01 = string.Format("PNG/kyoutuutane{0:D2}", (w1.atane [0] + 1));
			}
			if (w1.atane [1] == -1) {
				data1.stane02 = string.Empty;
			} else {
				data1.stane02 = string.Format("PNG/kyoutuutane{0:D2}", (w1.atane [1] + 1));
			}
			if (w1.atane [2] == -1) {
				data1.stane03 = string.Empty;
			} else {
				data1.stane03 = string.Format ("PNG/kyoutuutane{0:D2}", (w1.atane [2] + 1));
			}
		} else {
			// With no record, the cell gets an empty flower path and single-space names.
			data1.flower = string.Empty;
			data1.t_tane01 = " ";
			data1.t_tane02 = " ";
			data1.t_hachi = " ";
			data1.t_esa = " ";
		}

		p_saibaiset01.UpdateUI(data1);
		
		// Same conversion as the first cell, applied to the middle record.
		if (w2 != null) {
			data2.flower = string.Format("PNG/kyoutuuflower{0:D2}", (w2.flower + 1));
			data2.t_tane01 = CSVData.taneDataList [w2.tane01].tane_name;
			data2.t_tane02 = CSVData.taneDataList [w2.tane02].tane_name;
			data2.t_hachi = CSVData.hachiDataList [w2.hachi].hachi_name;
			data2.t_esa = CSVData.esaDataList [w2.esa].esa_name;
			data2.t_np = w2.np.ToString();

			if (w2.atane [0] == -1) {
				data2.stane01 = string.Empty;
			} else {
				data2.stane01 = string.Format("PNG/kyoutuutane{0:D2}", (w2.atane [0] + 1));
			}
			if (w2.atane [1] == -1) {
				data2.stane02 = string.Empty;
			} else {
				data2.stane02 = string.Format("PNG/kyoutuutane{0:D2}", (w2.atane [1] + 1));
			}
			if (w2.atane [2] == -1) {
				data2.stane03 = string.Empty;
			} else {
				data2.stane03 = string.Format ("PNG/kyoutuutane{0:D2}", (w2.atane [2] + 1));
			}
		} else {
			data2.flower = string.Empty;
			data2.t_tane01 = " ";
			data2.t_tane02 = " ";
			data2.t_hachi = " ";
			data2.t_esa = " ";
		}

		p_saibaiset02.UpdateUI(data2);

		// Same conversion again, applied to the newest record.
		if (w3 != null) {
			data3.flower = string.Format("PNG/kyoutuuflower{0:D2}", (w3.flower + 1));
			data3.t_tane01 = CSVData.taneDataList [w3.tane01].tane_name;
			data3.t_tane02 = CSVData.taneDataList [w3.tane02].tane_name;
			data3.t_hachi = CSVData.hachiDataList [w3.hachi].hachi_name;
			data3.t_esa = CSVData.esaDataList [w3.esa].esa_name;
			data3.t_np = w3.np.ToString();

			if (w3.atane [0] == -1) {
				data3.stane01 = string.Empty;
			} else {
				data3.stane01 = string.Format("PNG/kyoutuutane{0:D2}", (w3.atane [0] + 1));
			}
			if (w3.atane [1] == -1) {
				data3.stane02 = string.Empty;
			} else {
				data3.stane02 = string.Format("PNG/kyoutuutane{0:D2}", (w3.atane [1] + 1));
			}
			if (w3.atane [2] == -1) {
				data3.stane03 = string.Empty;
			} else {
				data3.stane03 = string.Format ("PNG/kyoutuutane{0:D2}", (w3.atane [2] + 1));
			}
		} else {
			data3.flower = string.Empty;
			data3.t_tane01 = " ";
			data3.t_tane02 = " ";
			data3.t_hachi = " ";
			data3.t_esa = " ";
		}
		p_saibaiset03.UpdateUI(data3);
	}
	// Use this for initialization
	void Start ()
	{
		// The panel starts hidden. Awake has already looked up its children and filled the cells
		// by then.
		this.gameObject.SetActive (false);		
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
