/*
 * Serializable pairing of a car name with its textures; SetCarColor indexes CarTextures by colour
 * slot.
 */
using UnityEngine;

[System.Serializable]
public class CarTexturesInfo
{
	public string CarName;
	
	
	public  Texture[] CarTextures;
}
