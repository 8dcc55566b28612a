/*
 * Holds one row of the CSV/hachi table; num is the saved count ReadHachi restores.
 */
using UnityEngine;



[System.Serializable]
public class HachiData
{
	public int hachi_number;
	public string hachi_name;			
	public string hachi_txt;
	public int hachi_water;
	public int hachi_cost;
	public string hachi_txt01;	
	public string hachi_txt02;	

	[SerializeField]public int num;		//持ち物
}
