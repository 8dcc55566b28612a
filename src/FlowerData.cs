/*
 * Holds one row of the CSV/flower table as ReadFlower fills it; num comes from saved data and is
 * copied into the collection-book cells.
 */
using UnityEngine;



[System.Serializable]
public class FlowerData
{
	public int flower_number;
	public string flower_name;			
	public string flower_txt01;
	public string flower_txt02;
	public string flower_txt03;
	public int flower_rank01;		
	public int flower_rank02;
	public int flower_tane;
	public int flower_count;
	public int flower_time;
	public int flower_type;
	public int flower_point;
	public int anime_rank;

	[SerializeField]public int num;		//持ち物
}
