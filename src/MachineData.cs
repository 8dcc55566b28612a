/*
 * Holds one row of the CSV/machine table as ReadMachine fills it.
 */
using UnityEngine;



public class MachineData
{
	public int machine_number;
	public string machine_name;			
	public int machine_effect;
	public int machine_cost;
}
