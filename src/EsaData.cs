/*
 * Holds one row of the CSV/esa table as ReadEsa fills it, plus num, which ReadEsa restores from
 * saved data.
 */
using UnityEngine;



[System.Serializable]
public class EsaData
{
	public int esa_number;
	public string esa_name;			
	public string esa_txt;
	public int esa_cost;
	public string esa_txt01;	
	public string esa_txt02;	


	[SerializeField]public int num;		//持ち物
}
