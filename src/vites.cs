/*
 * Draws an on-screen button that toggles jCar.geri and swaps the button background between the
 * ileri and geri textures.
 */
using UnityEngine;

public class vites : MonoBehaviour
{
	public Texture2D ileri;

	public Texture2D geri;

	public jCar car;

	public GUIStyle vitesstyle;

	private void Start()
	{
		if (!car.geri)
		{
			vitesstyle.normal.background = ileri;
		}
	}

	private void OnGUI()
	{
		// Scales the GUI from a 480 by 320 layout to the screen, so the button rect is given in
		// those units.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 480f, (float)Screen.height / 320f, 1f));
		if (GUI.Button(new Rect(400f, 55f, 50f, 100f), string.Empty, vitesstyle))
		{
			if (!car.geri)
			{
				car.geri = true;
				vitesstyle.normal.background = geri;
			}
			else
			{
				car.geri = false;
				vitesstyle.normal.background = ileri;
			}
		}
	}
}
