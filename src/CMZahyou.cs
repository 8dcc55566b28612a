/*
 * Runs a sponsor-level panel where watching a rewarded video grants the current level's points and
 * items, raises the level, and refreshes both this panel and a reward panel. Awake sets the static
 * Instance, and Start then hides the object and fills the texts from the saved level. SetActive is
 * meant to run after the object's active state changes. While the panel is shown, it locks the
 * toggle and either plays a video at once, when fronTukareFlag is 1, or restarts the CMDouga
 * timer. The video button goes through a confirm dialog to dougaStart, whose finish callback calls
 * leveUp and swaps the video button back to the recovery countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UniRx;
using UniRx.Triggers;


	/// <summary>
	/// Values shown for one sponsor level: the level number plus the point and item amounts.
	/// </summary>
	public class CMZahyouData {
		public int level;
		public int np;
		public int mata;
	};
	
	public class CMZahyou : MonoBehaviour
	{

		public	static	CMZahyou		Instance;

		/// <summary>
		/// When this is 1, the next SetActive on a shown panel starts a video without the dialog.
		/// dougaStart's callbacks reset it to 0 whether the video finishes or fails.
		/// </summary>
		public	int			fronTukareFlag;

		[SerializeField]
		RewardZahyou rewardZahyou;


		[SerializeField]
		GameObject obj_kaihuku;

		[SerializeField]
		GameObject obj_kaihuku_txt;

		[SerializeField]
		GameObject obj_douga;

		[SerializeField]
		Button button_kaihuku;

		[SerializeField]
		Button button_douga;

		[SerializeField]
		Text text_center_120_0_sponsorlv;

		[SerializeField]
		Text text_right_40_3_np;

		[SerializeField]
		Text text_right_40_3_matatabi;

		[SerializeField]
		Text text_right_36_2_kaihuku;

		/// <summary>
		/// Upper bound for SaveData.sponsor_lv. leveUp clamps to it, so at the cap every video
		/// grants the same row again.
		/// </summary>
		private int
			sponsor_lv_Max = 300;


		private int
			cmdtsec;
		private int
			count;

		[SerializeField]
		Toggle tgl;


		/// <summary>
		/// Shows either the video button or the recovery countdown and its text, never both.
		/// </summary>
		public void SetActiveDouga(bool b) {
			
			if (b) {
				obj_douga.SetActive (true);
				obj_kaihuku.SetActive (false);
				obj_kaihuku_txt.SetActive (false);
			} else {
				obj_douga.SetActive (false);
				obj_kaihuku.SetActive (true);
				obj_kaihuku_txt.SetActive (true);
			}
		}

		/// <summary>
		/// Formats a count of seconds as two-digit minutes and seconds, so 125 gives 2 and 5, shown
		/// as "02:05".
		/// </summary>
		public void upDateUI(int ksec) {
			int min = ksec / 60;
			int sec = ksec % 60;

			text_right_36_2_kaihuku.text = String.Format("{0:D2}:{1:D2}", min, sec);	
		}


		public	void SetActive() {

			Debug.Log ("CMZahyou SetActive");
			if (gameObject.activeSelf) {
				Debug.Log ("Active");
				tgl.interactable = false;
				if (fronTukareFlag == 1) {
					// UI動画
					Debug.Log ("fronTukareFlag=1");
					SetActiveDouga(true);

					dougaStart ();
				} else {
					CMDouga.Instance.timerReStart();
				}
			} else {
				tgl.interactable = true;
			}
		}


		public	void onClick_douga ()
		{
			Debug.Log ("CMZahyouData onClick_douga");
			SoundController.Instance.play_pirori ();
			AlertViewOptions o = new AlertViewOptions () {
				type = AlertType.p_bonus, 
				modoruDelegate = () => {
					Debug.Log ("modoruDelegate");
					SoundController.Instance.play_pirori ();
				},
				dougaDelegate = () => {
					Debug.Log ("dougaDelegate");

					dougaStart ();

				}
			};

			Window02Zahyou.show (o);
		}

		private void dougaStart () {
			Debug.Log ("dougaStart");
			Debug.Log ("dougaStart2");
			AdFurikunOptions options = new AdFurikunOptions ()
			{
				finishedPlayingDelegate = () => {
					Debug.Log ("finishedPlayingDelegate");

					leveUp();
					SetActiveDouga(false);

					// The CMDouga timer starts only for videos begun from the button. A video
					// forced by fronTukareFlag skips it.
					if (fronTukareFlag == 0) {	
						CMDouga.Instance.timerStart ();
					}
					fronTukareFlag = 0;
				},
				failedPlayingDelegate = () => {
					Debug.Log ("failedPlayingDelegate");
					fronTukareFlag = 0;
				}
			};
			AppLovinManager.Instance.play(options);


			Debug.Log ("dougaStart3");
		}


		// 広告レベルアップ
		public 	void leveUp() {
			Debug.Log ("leveUp");

			// Rewards come from row sponsor_lv - 1 before the level rises, so watching at level 3
			// grants cm_point and cm_item001 from row index 2.
			SaveData.Instance.neko_point += CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_point;
			// Only the point total is capped. The item count is added without a limit.
			if (SaveData.Instance.neko_point > 999999) 	{ 
				SaveData.Instance.neko_point = 999999; 
			}
			SaveData.Instance.num_n_mata += CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_item001;

			// The granted amounts are kept here because the data object below is filled from the
			// next level's row for this panel.
			int tmppoint = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_point;
			int tmpitem = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_item001;

			SaveData.Instance.sponsor_lv ++;
			if (SaveData.Instance.sponsor_lv > sponsor_lv_Max)  { 
				SaveData.Instance.sponsor_lv = sponsor_lv_Max; 
			}

			string level = "level" + SaveData.Instance.sponsor_lv;
			AppLovinManager.Instance.TrackEventLevel (level);

			SaveData.Instance.Save ();

			CMZahyouData data = new CMZahyouData ();
			data.level = SaveData.Instance.sponsor_lv;
			data.np = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_point;
			data.mata = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_item001;

			UpdateUI (data);

			// The reward panel gets the new level with the amounts just granted. For example, a
			// video watched at level 3 shows level 4 with row index 2's values.
			data.level = SaveData.Instance.sponsor_lv;
			data.np = tmppoint;
			data.mata = tmpitem;
			rewardZahyou.UpdateUI(data);
		}


		public	void UpdateUI(CMZahyouData data) {
			text_center_120_0_sponsorlv.text = data.level.ToString();
			text_right_40_3_np.text = data.np.ToString();
			text_right_40_3_matatabi.text = data.mata.ToString();
		}
		// ゲーム開始地点の管理
		void Awake() {
			Instance = this;
			fronTukareFlag = 0;
		}

		// Use this for initialization
		void Start () {
			// Hides itself right after Awake has set Instance, so other code can still reach the
			// panel while it is hidden.
			this.gameObject.SetActive (false);

			CMZahyouData data = new CMZahyouData ();
			data.level = SaveData.Instance.sponsor_lv;
			data.np = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_point;
			data.mata = CSVData.cmDataList [SaveData.Instance.sponsor_lv - 1].cm_item001;

			UpdateUI (data);
		}

		// Update is called once per frame
		void Update () {

		}
	}
