// Stand-in for Unity 4's animation, audio, particles, renderers, text and cameras: plain state
// holders that remember what was played, for how long, and with which colours and texts. There is
// no clip data: every animation clip and sound is a blank placeholder of a fixed length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public const float PlaceholderLength = 1f;
		public string name;
		public float length = PlaceholderLength;
		public float speed = 1f;
		public float time;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationBlendMode blendMode;
		readonly List<Transform> mixingTransforms = new List<Transform>();

		public void AddMixingTransform(Transform mix) { mixingTransforms.Add(mix); }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		internal static void Advance(float dt)
		{
			foreach (Animation a in PlayerLoop.animations.ToArray())
				if (a.gameObject.activeInHierarchy && a.enabled) a.AdvanceStates(dt);
		}

		// A clip that was never given exists as a blank placeholder.
		public AnimationState this[string name] {
			// An unknown name always yields a new placeholder state here, whereas Unity returns
			// null for a clip the Animation does not have.
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					s = new AnimationState();
					s.name = name;
					states[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying {
			get {
				foreach (AnimationState s in states.Values) if (s.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { return this[name].enabled; }

		// The default clip is the placeholder named "default".
		public bool Play() { return Play("default"); }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		/// <summary>
		/// This always returns true; Unity returns false when no clip of that name exists.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			foreach (AnimationState s in states.Values)
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) Stop(s);
			state.enabled = true;
			state.time = 0;
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f, PlayMode.StopSameLayer); }

		public void CrossFade(string name, float fadeLength) { CrossFade(name, fadeLength, PlayMode.StopSameLayer); }

		/// <summary>
		/// No fade happens here: the clip switches at once, whereas Unity fades it in over
		/// fadeLength while the others fade out.
		/// </summary>
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state.enabled && state.wrapMode != WrapMode.Once) return;
			Play(name, mode);
		}

		public void Blend(string name) { Blend(name, 1f, 0.3f); }

		public void Blend(string name, float targetWeight) { Blend(name, targetWeight, 0.3f); }

		/// <summary>
		/// Weight and fade length are not kept here: any weight above zero turns the state on at
		/// once and zero turns it off at once, whereas Unity fades the weight toward the target
		/// over fadeLength.
		/// </summary>
		public void Blend(string name, float targetWeight, float fadeLength)
		{
			AnimationState state = this[name];
			if (!state.enabled) state.time = 0;
			state.enabled = targetWeight > 0;
		}

		public void Stop() { foreach (AnimationState s in states.Values) Stop(s); }

		public void Stop(string name) { Stop(this[name]); }

		static void Stop(AnimationState s)
		{
			s.enabled = false;
			s.time = 0;
		}

		void AdvanceStates(float dt)
		{
			foreach (AnimationState s in states.Values) {
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if ((s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default) && s.time >= s.length) Stop(s);
			}
		}
	}

	public class AudioClip : Object
	{
		public const float PlaceholderLength = 1f;
		public float length { get { return PlaceholderLength; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		bool playing;

		// The number of times Play was called: what has sounded.
		public int timesPlayed;

		// Sounds play in real time, whatever the time scale.
		internal static void Advance(float dt)
		{
			foreach (AudioSource a in PlayerLoop.audioSources.ToArray())
				if (a.playing && a.gameObject.activeInHierarchy) {
					a.time += dt * a.pitch;
					if (a.clip == null || (!a.loop && a.time >= a.clip.length)) a.Stop();
				}
		}

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			time = 0;
			timesPlayed++;
		}

		public void Stop()
		{
			playing = false;
			time = 0;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Play(bool withChildren)
		{
			Play();
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.Play();
		}

		public void Stop() { playing = false; }

		public void Stop(bool withChildren)
		{
			Stop();
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.Stop();
		}
	}

	public static class Shader
	{
		/// <summary>
		/// This does nothing here; Unity compiles every loaded shader up front.
		/// </summary>
		public static void WarmupAllShaders() { }
	}

	public class Texture : Object
	{
		public int width = 256;
		public int height = 256;
	}

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }

		// A new material with the source's properties.
		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			floats = new Dictionary<string, float>(source.floats);
		}

		/// <summary>
		/// The property name is ignored here and the main texture offset is always set; Unity sets
		/// the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		/// <summary>
		/// The property name is ignored here and the main colour is always set; Unity sets the
		/// named property.
		/// </summary>
		public void SetColor(string propertyName, Color value) { color = value; }

		public float GetFloat(string propertyName)
		{
			float v;
			return floats.TryGetValue(propertyName, out v) ? v : 0;
		}
	}

	public class Renderer : Component
	{
		bool enabledFlag = true;
		Material ownMaterial;

		public bool enabled {
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}

		public Material material {
			get {
				// On first use this gives a fresh blank white material; Unity instead clones the
				// renderer's shared material.
				if (ownMaterial == null) ownMaterial = new Material();
				return ownMaterial;
			}
			set { ownMaterial = value; }
		}

		public Material[] materials { get { return new Material[] { material }; } }
	}

	public class LineRenderer : Renderer
	{
		public readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Renderer
	{
		public float time = 1f;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;

		// The enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in PlayerLoop.SceneObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
		}

		Ray ViewportPointToRay(Vector3 v)
		{
			float aspect = (float)Screen.width / Screen.height;
			float halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 offset = transform.right * ((v.x * 2 - 1) * halfHeight * aspect) + transform.up * ((v.y * 2 - 1) * halfHeight);
			if (orthographic) return new Ray(transform.position + offset, transform.forward);
			return new Ray(transform.position, transform.forward + offset);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Ray r = ViewportPointToRay(v);
			return r.GetPoint(orthographic ? v.z : v.z / Vector3.Dot(r.direction, transform.forward));
		}
	}
}
