using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu entries of CSVData.menuDataList; a tap opens the entry's url.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class MenuTableViewController : TableViewController<MenuData>
{
	public void OnPressCell(MenuTableViewCell cell)
	{
		Menu.Instance.Link(this.tableData[cell.DataIndex].url);
	}

	protected override float CellHeightAtIndex(int index)
	{
		return 160f;
	}

	protected override void Start()
	{
		base.Start();
		tableData.AddRange(CSVData.menuDataList);
		UpdateContents();
	}
}
