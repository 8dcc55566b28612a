/*
 * Shows the held items of the kind set in the inspector, read from the CSVData lists, and skips
 * counts below one. LoadData refills tableData and redraws on Start and on each MatomeZahyou
 * OnTimeChanged signal, which is subscribed in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One inventory tab: the held seeds, foods or pots with their counts, redrawn each time the
/// inventory screen opens.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class MatomeTableViewController : TableViewController<MatomeCellData>
{
	public enum Kind { tane, esa, hachi }

	[SerializeField]
	private Kind kind;

	private void LoadData()
	{
		tableData.Clear();
		if (kind == Kind.tane) {
			foreach (TaneData d in CSVData.taneDataList) {
				// D2 pads the number to two digits: tane_number 7 gives PNG/settane07.
				Add(string.Format("PNG/settane{0:D2}", d.tane_number), d.tane_name, d.num);
			}
		} else if (kind == Kind.esa) {
			foreach (EsaData d in CSVData.esaDataList) {
				Add(string.Format("PNG/setesa{0:D2}", d.esa_number), d.esa_name, d.num);
			}
		} else {
			foreach (HachiData d in CSVData.hachiDataList) {
				Add(string.Format("PNG/sethachi{0:D2}", d.hachi_number), d.hachi_name, d.num);
			}
		}
		UpdateContents();
	}

	private void Add(string icon, string name, int num)
	{
		// An item that is not held (count 0) gets no row.
		if (num > 0) {
			tableData.Add(new MatomeCellData() { icon = icon, name = name, num = num });
		}
	}

	protected override float CellHeightAtIndex(int index)
	{
		return 120f;
	}

	protected override void Awake()
	{
		base.Awake();
		MatomeZahyou.Instance.OnTimeChanged.Subscribe(_ => LoadData());
	}

	protected override void Start()
	{
		base.Start();
		LoadData();
	}
}
