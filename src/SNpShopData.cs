using UnityEngine;



/// <summary>
/// One entry of the NP shop stock built by NpShop.upDataShop.
/// </summary>
public class SNpShopData
{
	public int number;
	public string name;
	public string txt01;
	public string txt02;
	public int cost;
	public string icon;
	public NpShop.NpShopType type;
}
