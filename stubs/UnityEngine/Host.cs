// Stand-in for the Unity engine: the host loop (fixed 1/60 s frames), Time, Input and Random.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// The stand-in's own class, for the host only: builds scenes through callbacks, runs frames, feeds input.
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		public static int LevelRequested = -1;
		public static SystemLanguage SystemLanguage = SystemLanguage.English;
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static Vector3 Acceleration;
		static string persistentDataPath;

		public static string PersistentDataPath
		{
			get
			{
				if (persistentDataPath == null)
				{
					string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					if (string.IsNullOrEmpty(local)) local = Path.GetTempPath();
					persistentDataPath = Path.Combine(local, "UnityStandIn");
				}
				return persistentDataPath;
			}
			set
			{
				persistentDataPath = value;
				PlayerPrefs.Reload();
			}
		}

		// Exceptions thrown by scripts during messages and coroutines (Unity logs them and goes on).
		public static List<Exception> Errors { get { return Messages.errors; } }

		public static void Reset()
		{
			Engine.Clear();
			Input.Clear();
			Resources.Clear();
			Physics.Clear();
			Time.Reset();
			Messages.errors.Clear();
			Application.loading.Clear();
			LevelRequested = -1;
		}

		public static void Load(Action build)
		{
			bool was = Engine.deferring;
			Engine.deferring = true;
			try { build(); }
			finally { Engine.deferring = was; }
			if (!was) Engine.AwakeAll();
			Time.levelLoadTime = Time.timeD;
		}

		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		public static void Register(string path, Object asset) { Resources.Register(path, asset); }

		public static void Frame()
		{
			Time.Advance();
			Input.Advance();
			foreach (MonoBehaviour b in Engine.Behaviours()) CallStart(b);
			Time.fixedAccumulator += Time.deltaTime;
			while (Time.fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				Time.fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedUpdate = true;
				try
				{
					foreach (MonoBehaviour b in Engine.Behaviours()) if (b.live && b.started) Messages.Invoke(b, "FixedUpdate", null, false);
				}
				finally { Time.inFixedUpdate = false; }
			}
			foreach (MonoBehaviour b in Engine.Behaviours())
			{
				if (!b.live) continue;
				CallStart(b);
				if (b.live && !b.destroyed) Messages.Invoke(b, "Update", null, false);
			}
			Coroutines.ResumeUpdate();
			foreach (Animation a in Engine.Scene<Animation>()) if (!a.destroyed && a.go.activeInHierarchy) a.Advance(Time.deltaTime);
			foreach (MonoBehaviour b in Engine.Behaviours()) if (b.live && b.started) Messages.Invoke(b, "LateUpdate", null, false);
			Renderer.UpdateVisibility();
			Coroutines.ResumeEndOfFrame();
			Engine.ProcessDestroyQueue();
			Application.ProcessLoading();
		}

		static void CallStart(MonoBehaviour b)
		{
			if (!b.live || b.started || b.destroyed) return;
			b.started = true;
			Messages.Send(b, "Start", null);
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n; i++) Frame();
		}

		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			if (done()) return true;
			int n = (int)Math.Round(maxSeconds / FrameTime);
			for (int i = 0; i < n; i++)
			{
				Frame();
				if (done()) return true;
			}
			return false;
		}

		// Input for the next frame.
		public static void PressKey(KeyCode key) { Input.nextKeys.Add(key); }
		public static void Touch(params Touch[] touches) { Input.nextTouches = touches; }
		public static void MouseDown(int button, Vector3 position) { Input.nextMouse.Add(new Input.MouseEvent { button = button, down = true, position = position }); }
		public static void MouseUp(int button, Vector3 position) { Input.nextMouse.Add(new Input.MouseEvent { button = button, down = false, position = position }); }

		// Application quit and pause: sends the messages to every active script.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Engine.Behaviours()) if (b.go.activeInHierarchy) Messages.Send(b, "OnApplicationPause", paused);
		}
		public static void Quit()
		{
			foreach (MonoBehaviour b in Engine.Behaviours()) if (b.go.activeInHierarchy) Messages.Send(b, "OnApplicationQuit", null);
		}
	}

	public static class Time
	{
		static float mDeltaTime = Host.FrameTime, mTimeScale = 1f;
		static double mTime, mUnscaled, mRealtime;
		static int mFrameCount;
		internal static double levelLoadTime, fixedAccumulator;
		internal static bool inFixedUpdate;
		// One FixedUpdate per frame at timeScale 1 (fewer when time is slowed).
		public static float fixedDeltaTime = Host.FrameTime;

		public static float deltaTime { get { return inFixedUpdate ? fixedDeltaTime : mDeltaTime; } }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float time { get { return (float)mTime; } }
		internal static double timeD { get { return mTime; } }
		public static float unscaledTime { get { return (float)mUnscaled; } }
		/// <summary>
		/// Here this grows by exactly 1/60 s on each Frame call, as unscaled time does. In Unity it
		/// follows the real clock, so it also advances during loads and long frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)mRealtime; } }
		public static float timeSinceLevelLoad { get { return (float)(mTime - levelLoadTime); } }
		public static int frameCount { get { return mFrameCount; } }
		public static float timeScale
		{
			get { return mTimeScale; }
			set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative"); mTimeScale = value; }
		}

		internal static void Advance()
		{
			mFrameCount++;
			mDeltaTime = Host.FrameTime * mTimeScale;
			mTime += mDeltaTime;
			mUnscaled += Host.FrameTime;
			mRealtime += Host.FrameTime;
		}
		internal static void Reset()
		{
			mDeltaTime = Host.FrameTime;
			mTime = mUnscaled = mRealtime = levelLoadTime = fixedAccumulator = 0;
			mTimeScale = 1f;
			fixedDeltaTime = Host.FrameTime;
			mFrameCount = 0;
			inFixedUpdate = false;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		internal struct MouseEvent { public int button; public bool down; public Vector3 position; }
		internal static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static Touch[] nextTouches;
		internal static List<MouseEvent> nextMouse = new List<MouseEvent>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] curTouches = new Touch[0];
		static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>(), mouseHeld = new HashSet<int>();
		static Vector3 mMousePosition;

		internal static void Advance()
		{
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			curTouches = nextTouches ?? new Touch[0];
			nextTouches = null;
			mouseDown.Clear();
			mouseUp.Clear();
			foreach (MouseEvent e in nextMouse)
			{
				mMousePosition = e.position;
				if (e.down) { mouseDown.Add(e.button); mouseHeld.Add(e.button); }
				else { mouseUp.Add(e.button); mouseHeld.Remove(e.button); }
			}
			nextMouse.Clear();
		}
		internal static void Clear()
		{
			nextKeys.Clear(); nextTouches = null; nextMouse.Clear();
			keys.Clear(); curTouches = new Touch[0];
			mouseDown.Clear(); mouseUp.Clear(); mouseHeld.Clear();
			mMousePosition = Vector3.zero;
			Host.Acceleration = Vector3.zero;
		}

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool anyKeyDown { get { return keys.Count > 0 || mouseDown.Count > 0; } }
		/// <summary>
		/// This stub always gives false. Unity answers for each button defined in the Input
		/// Manager, and its default Fire1 is bound to left Ctrl and mouse 0, so PressKey and
		/// MouseDown never press a button here.
		/// </summary>
		public static bool GetButtonDown(string name) { return false; } // no gamepad here
		/// <summary>
		/// This always gives 0 here, for any name. Unity's default Horizontal and Vertical axes
		/// follow the arrow keys and WASD, and Unity throws for an axis name that is not set up.
		/// </summary>
		public static float GetAxis(string name) { return 0f; } // no stick or tilt axis here
		public static int touchCount { get { return curTouches.Length; } }
		public static Touch GetTouch(int index) { return curTouches[index]; }
		public static Touch[] touches { get { return (Touch[])curTouches.Clone(); } }
		public static Vector3 mousePosition { get { return mMousePosition; } }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }
		public static bool GetMouseButton(int button) { return mouseHeld.Contains(button) || mouseDown.Contains(button); }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
		public static bool isGyroAvailable { get { return false; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		static int mSeed;

		public static int seed
		{
			get { return mSeed; }
			set { mSeed = value; rng = new System.Random(value); }
		}
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max)
		{
			if (min >= max) return min;
			return rng.Next(min, max);
		}
	}
}
