// Stand-in for the Unity 4 engine: components that only hold state for the scripts (no animation,
// audio, physics or rendering is done), and the blank assets they point at.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip that Play started last.</summary>
		public string playing { get; private set; }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return name == state; }
	}

	/// <summary>Keeps the parameters and the state that Play set; no state machine runs.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state { get; private set; } = string.Empty;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }

		public bool GetBool(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && (bool)v;
		}

		public void Play(string stateName, int layer) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The clip of the last PlayOneShot.</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;
	}

	public class Collider : Component { }

	/// <summary>Torques and steer angle as the scripts set them; rpm is set by the host, as the physics would.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
	}

	public class Collision
	{
		public readonly Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}
