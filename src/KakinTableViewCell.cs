/*
 * Fills one in-app product row from an SKakinData: name, two text lines and the cost as plain
 * digits, with the bought marker shown only for flag 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class KakinTableViewCell : TableViewCell<SKakinData>
{
	[SerializeField]
	private Text text_name;
	[SerializeField]
	private Text text_txt01;
	[SerializeField]
	private Text text_txt02;
	[SerializeField]
	private Text text_cost;
	[SerializeField]
	private GameObject bought;

	public override void UpdateContent(SKakinData data)
	{
		text_name.text = data.kakin_name;
		text_txt01.text = data.kakin_txt01;
		text_txt02.text = data.kakin_txt02;
		text_cost.text = data.kakin_cost.ToString();
		// flag 1 marks an item already bought.
		bought.SetActive(data.flag == 1);
	}
}
