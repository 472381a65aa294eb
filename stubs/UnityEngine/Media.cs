// Stand-in for the Unity engine's sound, drawing and UI, as plain state: nothing is played or
// drawn. GUITexture.HitTest and GUI.Button answer from the host's touches.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		private Material own;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material => own ?? (own = new Material());
	}

	public class Camera : Behaviour { }

	public class Animator : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Texture texture;

		/// <summary>Where it is drawn, in screen pixels from the bottom left.</summary>
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);

		/// <summary>True when a touch began this frame inside the rect, taken through matrix, y from the top.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0f));
			Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0f));
			foreach (Touch touch in Input.touches)
			{
				float x = touch.position.x, y = Screen.height - touch.position.y;
				if (touch.phase == TouchPhase.Began && x >= a.x && x < b.x && y >= a.y && y < b.y)
				{
					return true;
				}
			}
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
