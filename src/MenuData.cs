using UnityEngine;



/// <summary>
/// One menu entry read by ReadMenu.
/// </summary>
public class MenuData
{
	public int menu_number;
	public string menu_name;
	public string menu_txt01;
	public string menu_txt02;
	public string menu_icon;
	public string url;
}
