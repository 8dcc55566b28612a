/*
 * A scrolling table of flower-catalog rows in which each row is 180 units tall. Start copies
 * CSVData.zukanCellDataList into tableData and redraws the table. Each of the five OnPressCell
 * handlers maps the pressed slot to an entry in CSVData.flowerDataList and shows it in zSyousai
 * only if that entry's num is positive. Awake also loads the IconAtlas sprite sheet.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class ZukanTableViewController : TableViewController<ZukanCellData> {
	
	[SerializeField]
	private ZSyousai zSyousai;



	public void OnPressCellf01(ZukanTableViewCell cell)
	{
		Debug.Log( "ZukanTableViewController OnPressCellf01" );
		
		Debug.Log("flower1="+this.tableData[cell.DataIndex].flower1);
		int index;
		// flower1 is 1-based, so a value of 7 gives index 6. It must be between 1 and the list
		// size, or the lookup throws, already at the log line below.
		index = this.tableData[cell.DataIndex].flower1-1;
		Debug.Log("index="+index);
		Debug.Log("num="+CSVData.flowerDataList[index].num);
		// Entries with a num of zero or less leave the detail view unchanged.
		if( CSVData.flowerDataList[index].num > 0 ){
			zSyousai.UpdateUI( CSVData.flowerDataList[index] );
		}
	}
	
	public void OnPressCellf02(ZukanTableViewCell cell)
	{
		Debug.Log( "ZukanTableViewController OnPressCellf02" );
		
		Debug.Log("flower2="+this.tableData[cell.DataIndex].flower2);
		int index;
		index = this.tableData[cell.DataIndex].flower2-1;
		Debug.Log("index="+index);
		Debug.Log("num="+CSVData.flowerDataList[index].num);
		if( CSVData.flowerDataList[index].num > 0 ){
			zSyousai.UpdateUI( CSVData.flowerDataList[index] );
		}
	}

	public void OnPressCellf03(ZukanTableViewCell cell)
	{
		Debug.Log( "ZukanTableViewController OnPressCellf03" );
		
		Debug.Log("flower3="+this.tableData[cell.DataIndex].flower3);
		int index;
		index = this.tableData[cell.DataIndex].flower3-1;
		Debug.Log("index="+index);
		Debug.Log("num="+CSVData.flowerDataList[index].num);
		if( CSVData.flowerDataList[index].num > 0 ){
			zSyousai.UpdateUI( CSVData.flowerDataList[index] );
		}
	}
	public void OnPressCellf04(ZukanTableViewCell cell)
	{
		Debug.Log( "ZukanTableViewController OnPressCellf04" );
		
		Debug.Log("flower4="+this.tableData[cell.DataIndex].flower4);
		int index;
		index = this.tableData[cell.DataIndex].flower4-1;
		Debug.Log("index="+index);
		Debug.Log("num="+CSVData.flowerDataList[index].num);
		if( CSVData.flowerDataList[index].num > 0 ){
			zSyousai.UpdateUI( CSVData.flowerDataList[index] );
		}
	}
	public void OnPressCellf05(ZukanTableViewCell cell)
	{
		Debug.Log( "ZukanTableViewController OnPressCellf05" );
		
		Debug.Log("flower5="+this.tableData[cell.DataIndex].flower5);
		int index;
		index = this.tableData[cell.DataIndex].flower5-1;
		Debug.Log("index="+index);
		Debug.Log("num="+CSVData.flowerDataList[index].num);
		if( CSVData.flowerDataList[index].num > 0 ){
			zSyousai.UpdateUI( CSVData.flowerDataList[index] );
		}

	}

	private void LoadData()
	{
		// Rows are appended to whatever tableData already holds, and UpdateContents then redraws.
		for (int i = 0; i < CSVData.zukanCellDataList.Count; i++) {
			tableData.Add (CSVData.zukanCellDataList [i]);
		}
		
		UpdateContents ();
		
	}

	protected override float CellHeightAtIndex(int index)
	{
		return 180f;
	}
	protected override void Awake()
	{
		// Base setup runs before the sprite sheet loads.
		base.Awake();
		
		SpriteSheetManager.Load("IconAtlas");
	}
	public override string Title{
		get{ return "SHOP";}
	}
	protected override void Start ()
	{
		// The base start runs first, then the rows are loaded.
		base.Start ();
		// ロード開始
		LoadData ();
	}

}
