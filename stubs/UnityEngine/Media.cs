// Stand-in for the Unity engine (4.x API): cameras, lights, art, GUI drawing, sound and animation.
// Nothing is rendered or played: assets are blank placeholders with a name, a sound that starts is
// printed through EngineHost.Print, and GUI drawing is listed in EngineHost.Drawn. A one-shot sounds
// for a second of real time, and Stop cuts off (and prints) the one-shots still sounding.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get { return EngineHost.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// A plain orthographic camera: one world unit a pixel, the screen's centre on the camera.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;

		public static void DrawTexture(Rect position, Texture2D image) { EngineHost.Drawn.Add(image); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;
		public bool isPlaying;
		readonly List<KeyValuePair<AudioClip, int>> oneShots = new List<KeyValuePair<AudioClip, int>>();

		public void Play()
		{
			if (!isPlaying)
				EngineHost.Print("[sound] " + Name(clip) + " starts");
			isPlaying = true;
		}

		public void Stop()
		{
			if (isPlaying)
				EngineHost.Print("[sound] " + Name(clip) + " stops");
			isPlaying = false;
			foreach (KeyValuePair<AudioClip, int> sounding in oneShots.Where(o => (EngineHost.frame - o.Value) * EngineHost.FrameTime < 1))
				EngineHost.Print("[sound] " + Name(sounding.Key) + " cut off");
			oneShots.Clear();
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			EngineHost.Print("[sound] " + Name(oneShot));
			oneShots.Add(new KeyValuePair<AudioClip, int>(oneShot, EngineHost.frame));
		}

		static string Name(AudioClip sound) { return sound == null ? "(no clip)" : sound.name; }
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation) { return true; }
		public void CrossFade(string animation) { }
	}
}
