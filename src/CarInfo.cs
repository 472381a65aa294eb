/*
 * Keeps the chosen car's name and colour in static fields, so a value set in one scene can be read
 * by scripts in the next, such as CarInstanceCreater and SetCarColor.
 */
using UnityEngine;

public class CarInfo : MonoBehaviour {

	private static CarInfo instance;
	private static string  name;
	private static string color;

	public static CarInfo Instance
	{
		get
		{
			if (instance == null)
			{
			}
			return instance; 
		}
	}

	public static string Name
	{
		get
		{ 
			return name; 
		}
		set { name = value; }
	}

	public static string Color
	{
		get
		{ 
			return color; 
		}
		set { color = value; }
	}
}
