/*
 * Stand-in for the Unity engine (not Unity's code): animations, sound, movies, meshes, materials
 * and texts. Nothing is rendered or heard: a sound or a movie that starts, and a text that changes,
 * is printed as one line.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length;
		internal bool playing;
		internal bool moves;
		internal Vector3 from;
		internal Vector3 to;

		public float normalizedTime
		{
			get { return time / length; }
			set { time = value * length; }
		}
	}

	/// <summary>
	/// Plays its default clip, the first one added, by time × speed until either end, where it
	/// stops and rewinds. A clip may move the object between two local positions; the object stays
	/// where the clip last put it.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState defaultState;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in states.Values)
				{
					if (state.playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { length = length };
			if (defaultState == null)
			{
				defaultState = states[name];
			}
		}

		/// <summary>Stand-in only: a clip that moves the object from one local position to another.</summary>
		public void AddClip(string name, float length, Vector3 from, Vector3 to)
		{
			AddClip(name, length);
			states[name].moves = true;
			states[name].from = from;
			states[name].to = to;
		}

		/// <summary>Puts the object where its clips are at their current time.</summary>
		public void Sample()
		{
			foreach (AnimationState state in states.Values)
			{
				Sample(state);
			}
		}

		void Sample(AnimationState state)
		{
			if (state.moves)
			{
				float part = Math.Clamp(state.normalizedTime, 0f, 1f);
				transform.localPosition = state.from + new Vector3((state.to.x - state.from.x) * part, (state.to.y - state.from.y) * part, (state.to.z - state.from.z) * part);
			}
		}

		public void Play()
		{
			defaultState.playing = true;
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.playing = false;
				state.time = 0f;
			}
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values)
			{
				if (!state.playing)
				{
					continue;
				}
				state.time += deltaTime * state.speed;
				bool ended = state.speed > 0f ? state.time >= state.length : state.time <= 0f;
				Sample(state);
				if (ended)
				{
					state.playing = false;
					state.time = 0f;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float panLevel = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound: " + clip.name + " at volume " + volume);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.Print("sound: " + clip.name + " at volume " + volume * volumeScale);
		}
	}

	public class Texture : Object
	{
	}

	/// <summary>Plays for its duration in real time, then stops, or starts again when it loops.</summary>
	public class MovieTexture : Texture
	{
		internal static readonly List<MovieTexture> playing = new List<MovieTexture>();
		public AudioClip audioClip;
		public float duration;
		public bool loop;
		float time;

		public MovieTexture(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}

		public bool isPlaying
		{
			get { return playing.Contains(this); }
		}

		public void Play()
		{
			if (!isPlaying)
			{
				playing.Add(this);
				Engine.Print("movie: " + name);
			}
		}

		public void Stop()
		{
			playing.Remove(this);
			time = 0f;
		}

		internal static void Advance(float deltaTime)
		{
			foreach (MovieTexture movie in playing.ToArray())
			{
				movie.time += deltaTime;
				if (movie.time >= movie.duration)
				{
					movie.time = 0f;
					if (!movie.loop)
					{
						playing.Remove(movie);
					}
				}
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	/// <summary>Keeps the particles' energy range and how long it has been simulated.</summary>
	public class ParticleEmitter : Component
	{
		public float minEnergy;
		public float maxEnergy;
		public float simulatedTime;

		public void Simulate(float deltaTime)
		{
			simulatedTime += deltaTime;
		}
	}

	public class Material
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class TextMesh : Component
	{
		string shownText = string.Empty;

		public string text
		{
			get { return shownText; }
			set
			{
				if (value != shownText)
				{
					Engine.Print(gameObject.name + ": " + value);
				}
				shownText = value;
			}
		}
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
