using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One held item of the inventory: picture, name and count.
/// </summary>
public class MatomeCellData
{
	public string icon;
	public string name;
	public int num;
}

public class MatomeTableViewCell : TableViewCell<MatomeCellData>
{
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Text text_name;
	[SerializeField]
	private Text text_num;

	public override void UpdateContent(MatomeCellData data)
	{
		icon.sprite = Resources.Load<Sprite>(data.icon);
		text_name.text = data.name;
		text_num.text = "x" + data.num.ToString();
	}
}
