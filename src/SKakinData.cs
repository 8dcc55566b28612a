using UnityEngine;



/// <summary>
/// One in-app product read by ReadKakin; flag 1 marks a bought one-time item.
/// </summary>
public class SKakinData
{
	public int kakin_number;
	public string kakin_name;
	public int kakin_cost;
	public string kakin_txt01;
	public string kakin_txt02;
	public int flag;
}
