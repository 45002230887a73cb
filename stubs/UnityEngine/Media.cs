// Stand-in for the Unity engine: audio, animation and particles (plain: timing kept, nothing heard or drawn).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		int mSamples = 44100, mFrequency = 44100;
		public float length { get { return mFrequency > 0 ? (float)mSamples / mFrequency : 0f; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.mSamples = lengthSamples;
			c.mFrequency = frequency;
			return c;
		}
	}

	// Plays for the clip's length (unscaled time, by pitch) or until Stop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;
		[NonSerialized] float startedAt;

		public bool isPlaying
		{
			get
			{
				if (!playing) return false;
				if (loop || clip == null) return true;
				if (time < clip.length) return true;
				playing = false;
				return false;
			}
		}
		public float time
		{
			get
			{
				if (!playing) return 0f;
				float t = (Time.unscaledTime - startedAt) * Mathf.Abs(pitch);
				return loop && clip != null && clip.length > 0f ? t % clip.length : t;
			}
			set { startedAt = Time.unscaledTime - value / Mathf.Max(Mathf.Abs(pitch), 1E-6f); }
		}
		public void Play()
		{
			if (clip == null || !isActiveAndEnabled) return;
			playing = true;
			startedAt = Time.unscaledTime;
		}
		public void Stop() { playing = false; }
		/// <summary>
		/// Pause works the same as Stop here, so time reads 0 afterwards and Play starts over,
		/// whereas Unity keeps a paused source's playback position.
		/// </summary>
		public void Pause() { playing = false; }
		internal override void OnLive(bool live)
		{
			if (live && playOnAwake) Play();
			if (!live) playing = false;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal Animation owner;
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float time;
		public float speed = 1f;
		public float weight;
		public int layer;
		public WrapMode wrapMode;
		internal readonly List<Transform> mixing = new List<Transform>();
		public void AddMixingTransform(Transform mix) { AddMixingTransform(mix, true); }
		public void AddMixingTransform(Transform mix, bool recursive) { if (!mixing.Contains(mix)) mixing.Add(mix); }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
		internal WrapMode Mode()
		{
			if (wrapMode != WrapMode.Default) return wrapMode;
			if (clip != null && clip.wrapMode != WrapMode.Default) return clip.wrapMode;
			return owner.wrapMode != WrapMode.Default ? owner.wrapMode : WrapMode.Once;
		}
		internal void Advance(float dt)
		{
			time += dt * speed;
			WrapMode m = Mode();
			if (m == WrapMode.ClampForever) time = Mathf.Clamp(time, 0f, length);
			else if (m == WrapMode.Once)
			{
				if ((speed >= 0f && time >= length) || (speed < 0f && time <= 0f))
				{
					enabled = false;
					time = 0f;
					weight = 0f;
				}
			}
		}
	}

	// Named states made on first use; playing states advance with scaled time each frame.
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			// A name with no state makes and stores a new state here, so Play with an unknown name
			// also succeeds, unlike Unity, where the indexer gives null for such a name.
			get
			{
				foreach (AnimationState s in states) if (s.name == name) return s;
				AnimationState n = new AnimationState();
				n.owner = this;
				n.name = name;
				states.Add(n);
				return n;
			}
		}
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { foreach (AnimationState s in states) if (s.name == name) return s.enabled; return false; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (!isActiveAndEnabled) return false;
			AnimationState st = this[animation];
			foreach (AnimationState s in states)
			{
				if (s == st || (mode == PlayMode.StopSameLayer && s.layer != st.layer)) continue;
				s.enabled = false;
				s.weight = 0f;
				s.time = 0f;
			}
			if (!st.enabled && st.speed < 0f && st.time <= 0f) st.time = st.length;
			st.enabled = true;
			st.weight = 1f;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// fadeLength is ignored: the state jumps to full weight at once and states in its layer
		/// stop, unlike Unity, which blends over the fade time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Stop() { foreach (AnimationState s in states) StopState(s); }
		public void Stop(string name) { foreach (AnimationState s in states) if (s.name == name) StopState(s); }
		static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; s.weight = 0f; }

		internal void Advance(float dt)
		{
			if (!isActiveAndEnabled) return;
			foreach (AnimationState s in states.ToArray()) if (s.enabled) s.Advance(dt);
		}
		internal override void OnLive(bool live)
		{
			if (live && playAutomatically && clip != null && !isPlaying) Play(clip.name);
		}
	}

	// Particles are not simulated: the system keeps its playing and emission state.
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		/// <summary>
		/// playOnAwake is only stored; nothing starts the system on activation, so isPlaying stays
		/// false until Play, unlike Unity.
		/// </summary>
		public bool playOnAwake = true;
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
		public bool emit = true;
	}
}
