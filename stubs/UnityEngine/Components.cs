// Stand-in for the Unity engine API (Unity 4 names and semantics): the built-in components and
// assets that the game's scripts touch. Nothing is rendered or heard; each keeps the state that the
// scripts set and read, and the example prints it.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		// Stand-in only, not in Unity: how many times Play started the clip from its beginning.
		public int plays;

		public void Play()
		{
			isPlaying = true;
			plays++;
		}

		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// Radians a second about each axis.
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public bool freezeRotation;

		public Vector3 worldCenterOfMass => transform.position + transform.rotation * centerOfMass;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public Color startColor = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// Its transform's x and y are the viewport position (0..1); pixelInset is added in pixels.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Resources.TryGetValue(path, out var asset) ? asset : null;
	}
}
