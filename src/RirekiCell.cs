/*
 * Renders one history row from a RirekiCellData: sprite paths are loaded into four images, and
 * preformatted strings fill five labels. An empty flower path hides the whole row. Each empty
 * harvest path makes only that image transparent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain holder: flower and stane01 to stane03 are Resources paths for sprites, and the t_ fields
/// are text already formatted for display.
/// </summary>
public class RirekiCellData {
   public string flower;
   public string tane01;
   public string tane02;
   public string hachi;
   public string esa;
   public string stane01;
   public string stane02;
   public string stane03;
   public string t_tane01;
   public string t_tane02;
   public string t_hachi;
   public string t_esa;
   public string t_np;
}

public class RirekiCell : MonoBehaviour {
  [SerializeField]
  private Image mid_saibaiflower01;
  [SerializeField]
  private Image mid_syuukakutane01;
  [SerializeField]
  private Image mid_syuukakutane02;
  [SerializeField]
  private Image mid_syuukakutane03;

  [SerializeField]
  private Text text_left_25_2_esa;
  [SerializeField]
  private Text text_left_25_2_hachi;
  [SerializeField]
  private Text text_left_25_2_tane01;
  [SerializeField]
  private Text text_left_25_2_tane02;
  [SerializeField]
  private Text text_center_25_2_np;

  public void UpdateUI(RirekiCellData data) {
    // 花が空ならセルを非表示にする
    if (data.flower == string.Empty) {
      // Alpha 0 makes each image invisible, in addition to deactivating the object.
      mid_saibaiflower01.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      mid_syuukakutane01.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      mid_syuukakutane02.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      mid_syuukakutane03.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      this.gameObject.SetActive (false);
    } else {
      this.gameObject.SetActive (true);
      mid_saibaiflower01.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
      if (data.stane01 == string.Empty) {
        mid_syuukakutane01.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      } else {
        mid_syuukakutane01.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
      }
      if (data.stane02 == string.Empty) {
        mid_syuukakutane02.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      } else {
        mid_syuukakutane02.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
      }
      if (data.stane03 == string.Empty) {
        mid_syuukakutane03.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
      } else {
        mid_syuukakutane03.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
      }
    }

    // Labels and sprites are assigned in both branches, so a hidden cell still holds this data's
    // values.
    text_left_25_2_esa.text = data.t_esa;
    text_left_25_2_hachi.text = data.t_hachi;
    text_left_25_2_tane01.text = data.t_tane01;
    text_left_25_2_tane02.text = data.t_tane02;
    text_center_25_2_np.text = data.t_np;

    // Resources.Load looks the path up under a Resources folder; a path matching no Sprite yields
    // null.
    mid_saibaiflower01.sprite = Resources.Load<Sprite>(data.flower);
    mid_syuukakutane01.sprite = Resources.Load<Sprite>(data.stane01);
    mid_syuukakutane02.sprite = Resources.Load<Sprite>(data.stane02);
    mid_syuukakutane03.sprite = Resources.Load<Sprite>(data.stane03);
  }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
