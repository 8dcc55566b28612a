/*
 * Fills one NP shop row from an SNpShopData: the icon loads from Resources as PNG/ plus its icon
 * name, then the name, two text lines and the cost as digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpShopTableViewCell : TableViewCell<SNpShopData>
{
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Text text_name;
	[SerializeField]
	private Text text_txt01;
	[SerializeField]
	private Text text_txt02;
	[SerializeField]
	private Text text_cost;

	public override void UpdateContent(SNpShopData data)
	{
		icon.sprite = Resources.Load<Sprite>("PNG/" + data.icon);
		text_name.text = data.name;
		text_txt01.text = data.txt01;
		text_txt02.text = data.txt02;
		text_cost.text = data.cost.ToString();
	}
}
