using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-app products of CSVData.sKakinDataList, redrawn when KaShip reports a bought flag.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class KakinTableViewController : TableViewController<SKakinData>
{
	public void OnPressCell(KakinTableViewCell cell)
	{
		KaShip.ExeFuncBuy(this.tableData[cell.DataIndex].kakin_number);
	}

	private void LoadData()
	{
		tableData.Clear();
		tableData.AddRange(CSVData.sKakinDataList);
		UpdateContents();
	}

	protected override float CellHeightAtIndex(int index)
	{
		return 160f;
	}

	protected override void Awake()
	{
		base.Awake();
		KaShip.Instance.OnTimeChanged.Subscribe(_ => LoadData());
	}

	protected override void Start()
	{
		base.Start();
		// The one-time items' bought flags come from the save, in KaShip's order.
		CSVData.sKakinDataList[2].flag = SaveData.Instance.tukareFlag;
		CSVData.sKakinDataList[3].flag = SaveData.Instance.mizuFlag;
		LoadData();
	}
}
