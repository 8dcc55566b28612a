using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The NP shop stock of CSVData.sNpShopDataDataList, redrawn each time NpShop rebuilds it.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class NpShopTableViewController : TableViewController<SNpShopData>
{
	[SerializeField]
	private NpShop npShop;

	/// <summary>
	/// Buys the tapped entry; a shop level-up shows its notice.
	/// </summary>
	public void OnPressCell(NpShopTableViewCell cell)
	{
		SNpShopData data = this.tableData[cell.DataIndex];
		if (npShop.buy(data) == 1 && data.type == NpShop.NpShopType.t_levelUp) {
			Window02Zahyou.show(new AlertViewOptions() { type = AlertType.p_shoplvup });
		}
	}

	private void LoadData()
	{
		tableData.Clear();
		tableData.AddRange(CSVData.sNpShopDataDataList);
		UpdateContents();
	}

	protected override float CellHeightAtIndex(int index)
	{
		return 160f;
	}

	protected override void Awake()
	{
		base.Awake();
		npShop.OnTimeChanged.Subscribe(_ => LoadData());
	}

	protected override void Start()
	{
		base.Start();
		LoadData();
	}
}
