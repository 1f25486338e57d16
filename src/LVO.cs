/*
 * Data holder for a level entry, with placeholder default values.
 */
using UnityEngine;

public class LVO:Object
{

	public string uname="dummyUname";

	public string levelname="dummyLeveName";
	
	public int stars=5;
	
	public string played="111";
}
