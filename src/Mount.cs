/*
 * Value struct of eight public fields; assigning it copies every field.
 */
using UnityEngine;

public struct Mount
{
	public int id;
	public string name;
	public int cPrice;
	public int rPrice;
	public string note;
	public int maxLevel;
	public int skilltime;
	public string uidisplay;

}
