using UnityEngine;

/// <summary>
/// One row of a TableViewController; DataIndex is the row's index in the controller's tableData.
/// </summary>
public class TableViewCell<T> : ViewController
{
	public int DataIndex { get; set; }

	public virtual void UpdateContent(T itemData)
	{
	}
}
