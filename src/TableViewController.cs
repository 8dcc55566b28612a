using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists tableData in the ScrollRect's content, one cell per row made from cellBase; rows are
/// filled again each time the view is shown, so counts changed elsewhere appear.
/// </summary>
public class TableViewController<T> : ViewController
{
	protected List<T> tableData = new List<T>();

	[SerializeField]
	private GameObject cellBase;

	private ScrollRect cachedScrollRect;
	private List<TableViewCell<T>> cells = new List<TableViewCell<T>>();
	private bool started;

	protected virtual float CellHeightAtIndex(int index)
	{
		return 0.0f;
	}

	/// <summary>
	/// Makes or reuses one cell per row, places it below the rows before it, and fills it.
	/// </summary>
	protected void UpdateContents()
	{
		float y = 0.0f;
		for (int i = 0; i < tableData.Count; i++) {
			if (i >= cells.Count) {
				GameObject obj = Instantiate(cellBase);
				obj.name = cellBase.name + i;
				obj.transform.SetParent(cachedScrollRect.content, false);
				cells.Add(obj.GetComponent<TableViewCell<T>>());
			}
			TableViewCell<T> cell = cells[i];
			cell.gameObject.SetActive(true);
			cell.DataIndex = i;
			cell.transform.localPosition = new Vector2(0.0f, -y);
			y += CellHeightAtIndex(i);
			cell.UpdateContent(tableData[i]);
		}
		for (int i = tableData.Count; i < cells.Count; i++) {
			cells[i].gameObject.SetActive(false);
		}
		cachedScrollRect.content.sizeDelta = new Vector2(cachedScrollRect.content.sizeDelta.x, y);
	}

	protected virtual void Awake()
	{
		cachedScrollRect = GetComponent<ScrollRect>();
		cellBase.SetActive(false);
	}

	protected virtual void Start()
	{
		started = true;
	}

	protected virtual void OnEnable()
	{
		if (started) {
			UpdateContents();
		}
	}
}
