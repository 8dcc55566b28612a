/*
 * A plain data record for one item: icon name, display name, integer price and description.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MEsaData
{
	public string iconName;
	public string name;
	public int price;
	public string description;
}
