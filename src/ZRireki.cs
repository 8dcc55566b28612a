/*
 * Fills three RirekiCell views from the last one to three entries of CSVData.rirekiDataList.
 * UpdateUI picks entries by their index from the end of the list. It turns each record's indices
 * into sprite resource paths and display names, using CSVData's tane, hachi and esa lists, and
 * stores them in one of three RirekiCellData fields. It then passes each field to its cell's
 * UpdateUI. Slots without an entry get an empty flower path and single-space texts. Start and
 * Update are empty, so nothing happens until another caller invokes UpdateUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZRireki : MonoBehaviour {

    [SerializeField]
    private RirekiCell p_saibaiset01;
    [SerializeField]
    private RirekiCell p_saibaiset02;
    [SerializeField]
    private RirekiCell p_saibaiset03;

    /// <summary>
    /// Each cell has its own data object, created once and overwritten in place on every call to
    /// UpdateUI.
    /// </summary>
    private RirekiCellData data1 = new RirekiCellData();
    private RirekiCellData data2 = new RirekiCellData();
    private RirekiCellData data3 = new RirekiCellData();

    public void UpdateUI() {
        RirekiData r1, r2, r3;

        int count = CSVData.rirekiDataList.Count;

        Debug.Log("count=" + count);

        // The chosen entries keep list order, with the oldest of them in slot 1. With count 5, r1,
        // r2 and r3 are indices 2, 3 and 4. With count 2, r1 is index 0, r2 is index 1 and r3
        // stays null, so any empty slots are always the later ones.
        if (count >= 3)
        {
            r1 = CSVData.rirekiDataList[count - 3];
            r2 = CSVData.rirekiDataList[count - 2];
            r3 = CSVData.rirekiDataList[count - 1];
        }
        else if (count >= 2)
        {
            r1 = CSVData.rirekiDataList[count - 2];
            r2 = CSVData.rirekiDataList[count - 1];
            r3 = null;
        }
        else if (count >= 1)
        {
            r1 = CSVData.rirekiDataList[count - 1];
            r2 = null;
            r3 = null;
        }
        else {
            // An empty list leaves all three slots null, so every cell receives the blank values
            // below.
            r1 = null;
            r2 = null;
            r3 = null;
        }

        if (r1 != null)
        {
            // The stored flower index starts at zero and the resource names start at 01. So flower
            // 0 gives PNG/kyoutuuflower01 and flower 11 gives PNG/kyoutuuflower12, with D2 padding
            // to two digits.
            data1.flower = string.Format("PNG/kyoutuuflower{0:D2}", r1.flower + 1);
            // tane01, tane02, hachi and esa are used directly as indices into the matching CSVData
            // lists, so each must be in range for its list.
            data1.t_tane01 = CSVData.taneDataList[r1.tane01].tane_name;
            data1.t_tane02 = CSVData.taneDataList[r1.tane02].tane_name;
            data1.t_hachi = CSVData.hachiDataList[r1.hachi].hachi_name;
            data1.t_esa = CSVData.esaDataList[r1.esa].esa_name;
            // np is shown as its plain ToString text.
            data1.t_np = r1.np.ToString();

            // An atane value of -1 marks an empty seed position and gives an empty path. Any other
            // value n maps to PNG/kyoutuutane with n + 1, so 4 gives PNG/kyoutuutane05. Only the
            // first three elements of atane are read.
            if(r1.atane[0] == -1)
            {
                data1.stane01 = string.Empty;
            }
            else
            {
                data1.stane01 = string.Format("PNG/kyoutuutane{0:D2}", r1.atane[0] + 1);
            }

            if (r1.atane[1] == -1)
            {
                data1.stane02 = string.Empty;
            }
            else
            {
                data1.stane02 = string.Format("PNG/kyoutuutane{0:D2}", r1.atane[1] + 1);
            }

            if (r1.atane[2] == -1)
            {
                data1.stane03 = string.Empty;
            }
            else
            {
                data1.stane03 = string.Format("PNG/kyoutuutane{0:D2}", r1.atane[2] + 1);
            }

        }
        else
        {
            // For a blank slot the flower path is cleared, but the name texts are set to a single
            // space rather than an empty string.
            data1.flower = string.Empty;
            data1.t_tane01 = " ";
            data1.t_tane02 = " ";
            data1.t_hachi = " ";
            data1.t_esa = " ";
        }

        Debug.Log("data1.flower=" + data1.flower);
        p_saibaiset01.UpdateUI(data1);

        // The second and third slots repeat the slot 1 mapping exactly, so any change to one
        // slot's mapping must be made in all three.
        if (r2 != null)
        {
            data2.flower = string.Format("PNG/kyoutuuflower{0:D2}", r2.flower + 1);
            data2.t_tane01 = CSVData.taneDataList[r2.tane01].tane_name;
            data2.t_tane02 = CSVData.taneDataList[r2.tane02].tane_name;
            data2.t_hachi = CSVData.hachiDataList[r2.hachi].hachi_name;
            data2.t_esa = CSVData.esaDataList[r2.esa].esa_name;
            data2.t_np = r2.np.ToString();

            if (r2.atane[0] == -1)
            {
                data2.stane01 = string.Empty;
            }
            else
            {
                data2.stane01 = string.Format("PNG/kyoutuutane{0:D2}", r2.atane[0] + 1);
            }

            if (r2.atane[1] == -1)
            {
                data2.stane02 = string.Empty;
            }
            else
            {
                data2.stane02 = string.Format("PNG/kyoutuutane{0:D2}", r2.atane[1] + 1);
            }

            if (r2.atane[2] == -1)
            {
                data2.stane03 = string.Empty;
            }
            else
            {
                data2.stane03 = string.Format("PNG/kyoutuutane{0:D2}", r2.atane[2] + 1);
            }

        }
        else
        {
            data2.flower = string.Empty;
            data2.t_tane01 = " ";
            data2.t_tane02 = " ";
            data2.t_hachi = " ";
            data2.t_esa = " ";
        }

        Debug.Log("data1.flower=" + data2.flower);
        p_saibaiset02.UpdateUI(data2);

        if (r3 != null)
        {
            data3.flower = string.Format("PNG/kyoutuuflower{0:D2}", r3.flower + 1);
            data3.t_tane01 = CSVData.taneDataList[r3.tane01].tane_name;
            data3.t_tane02 = CSVData.taneDataList[r3.tane02].tane_name;
            data3.t_hachi = CSVData.hachiDataList[r3.hachi].hachi_name;
            data3.t_esa = CSVData.esaDataList[r3.esa].esa_name;
            data3.t_np = r3.np.ToString();

            if (r3.atane[0] == -1)
            {
                data3.stane01 = string.Empty;
            }
            else
            {
                data3.stane01 = string.Format("PNG/kyoutuutane{0:D2}", r3.atane[0] + 1);
            }

            if (r3.atane[1] == -1)
            {
                data3.stane02 = string.Empty;
            }
            else
            {
                data3.stane02 = string.Format("PNG/kyoutuutane{0:D2}", r3.atane[1] + 1);
            }

            if (r3.atane[2] == -1)
            {
                data3.stane03 = string.Empty;
            }
            else
            {
                data3.stane03 = string.Format("PNG/kyoutuutane{0:D2}", r3.atane[2] + 1);
            }

        }
        else
        {
            data3.flower = string.Empty;
            data3.t_tane01 = " ";
            data3.t_tane02 = " ";
            data3.t_hachi = " ";
            data3.t_esa = " ";
        }

        Debug.Log("data1.flower=" + data3.flower);
        p_saibaiset03.UpdateUI(data3);


    }



	void Start () {
	}


	void Update () {
	}
}
