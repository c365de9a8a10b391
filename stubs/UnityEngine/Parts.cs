// Stand-in of the Unity 4 engine: renderers, lights, cameras, sound, animation and navigation agents.
// They keep what the scripts set; the speaker prints the name of each clip played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer { }

	public enum LightType { Spot, Point }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public LightType type = LightType.Point;
		public float spotAngle = 30;
	}

	public class Camera : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			string name = clip == null ? "null" : clip.name;
			Engine.Heard.Add (name);
			Console.WriteLine ("♪ " + name);
		}
	}

	public enum WrapMode { Default = 0, Loop = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public int layer;
		public float weight, speed = 1;
		public List<Transform> mixingTransforms = new List<Transform> ();
		public void AddMixingTransform (Transform mix) { AddMixingTransform (mix, true); }
		public void AddMixingTransform (Transform mix, bool recursive) { mixingTransforms.Add (mix); }
	}

	/// <summary>A state per clip name; CrossFade makes a clip the one playing on its layer, or with StopAll the only one playing.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		Dictionary<int, string> playing = new Dictionary<int, string> ();

		internal override void Copied ()
		{
			states = new Dictionary<string, AnimationState> (states);
			playing = new Dictionary<int, string> (playing);
		}

		public AnimationState this [string name] {
			get {
				AnimationState state;
				if (!states.TryGetValue (name, out state)) states [name] = state = new AnimationState { name = name, wrapMode = wrapMode };
				return state;
			}
		}

		public void CrossFade (string animation) { playing [this [animation].layer] = animation; }

		public void CrossFade (string animation, float fadeLength, PlayMode mode)
		{
			if (mode == PlayMode.StopAll) playing.Clear ();
			CrossFade (animation);
		}

		public bool IsPlaying (string name)
		{
			string clip;
			return playing.TryGetValue (this [name].layer, out clip) && clip == name;
		}
	}

	/// <summary>Once given a destination, walks its object there in a straight line (no mesh, no obstacles), facing the way it goes.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool going;

		public Vector3 destination { get { return target; } set { target = value; going = true; } }

		/// <summary>The frame's walk of every enabled agent on an active object, stopping on its destination.</summary>
		internal static void Walk ()
		{
			foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy).ToList ())
				foreach (NavMeshAgent agent in go.components.OfType<NavMeshAgent> ().Where (a => a.enabled && a.going)) {
					Vector3 way = agent.target - go.transform.position;
					float step = agent.speed * Time.deltaTime;
					if (way.x != 0 || way.z != 0) go.transform.rotation = Quaternion.LookRotation (new Vector3 (way.x, 0, way.z));
					go.transform.position = way.magnitude <= step ? agent.target : go.transform.position + way.normalized * step;
				}
		}
	}

	public class HideInInspector : Attribute { }
}
