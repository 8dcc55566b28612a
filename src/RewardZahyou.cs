/*
 * A reward panel: Awake publishes the static Instance, Start hides the panel, UpdateUI fills in
 * the values and shows it, and onClick_back hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardZahyou : MonoBehaviour {

	public static RewardZahyou Instance;

	[SerializeField]
	Button button_back;

	[SerializeField]
	Text text_right_40_3_lv01;
	[SerializeField]
	Text text_right_40_3_lv02;
	[SerializeField]
	Text text_right_40_3_np;
	[SerializeField]
	Text text_right_40_3_matatabi;
    [SerializeField]
    Toggle saibai;

    /// <summary>
    /// When this is 1, the next back click turns saibai on instead of playing the click sound, and
    /// resets the flag to 0.
    /// </summary>
    public int fronTukareFlag;

	public void onClick_back(){
		gameObject.SetActive(false);
		if (fronTukareFlag==1) {
			fronTukareFlag = 0;
			saibai.isOn = true;
		}else{
            SoundController.Instance.play_pi();
        }
	}
	public void UpdateUI(CMZahyouData data){
		Debug.Log("RewardZahyou UpdateUI");

        SoundController.Instance.play_ta_da();

        // Shows the previous and the new level, so data.level 5 displays 4 and 5.
        int lv01=data.level-1;
		int lv02 = data.level;

		text_right_40_3_lv01.text = lv01.ToString();
		text_right_40_3_lv02.text = lv02.ToString();
		text_right_40_3_np.text = data.np.ToString();
		text_right_40_3_matatabi.text = data.mata.ToString();

		gameObject.SetActive(true);

	}

	void Awake () {
		Instance=this;
        fronTukareFlag = 0;
    }

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
