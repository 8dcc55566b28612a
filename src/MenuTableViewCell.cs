/*
 * Fills one menu row from a MenuData: the icon loads from Resources as PNG/ plus menu_icon, then
 * the name and two text lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTableViewCell : TableViewCell<MenuData>
{
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Text text_name;
	[SerializeField]
	private Text text_txt01;
	[SerializeField]
	private Text text_txt02;

	public override void UpdateContent(MenuData data)
	{
		icon.sprite = Resources.Load<Sprite>("PNG/" + data.menu_icon);
		text_name.text = data.menu_name;
		text_txt01.text = data.menu_txt01;
		text_txt02.text = data.menu_txt02;
	}
}
