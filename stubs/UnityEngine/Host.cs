// Stand-in for the Unity engine's player (UnityEngine): the scene table, scene loading and the frame loop
// on simulated time, with coroutines and the mouse. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		const double FrameTime = 0.02;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static long frames;
		static Vector2? click;
		internal static double time;
		internal static bool loading;
		internal static string pendingLevel;
		internal static Vector3 mouse;
		internal static bool mouseDown, mouseUp;

		public static string Scene { get; private set; }
		public static bool QuitRequested { get; internal set; }

		// What the last frame drew on screen.
		public static List<GUI.Drawn> Drawn { get; private set; } = new List<GUI.Drawn>();

		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		public static void Register(string scene, Action build) => scenes[scene] = build;

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// A prefab: kept out of the scene, not found and not updated, only instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name) { prefab = true };
			objects.Remove(prefab);
			return prefab;
		}

		// Leaves the current scene, builds the named one, then wakes every script in it.
		public static void Load(string scene)
		{
			foreach (MonoBehaviour script in Scripts()) Call(script, "OnDestroy");
			objects.Clear();
			routines.Clear();
			pendingLevel = null;
			Scene = scene;
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (MonoBehaviour script in Scripts()) Call(script, "Awake");
		}

		// One frame: Start (once), Update, due coroutines, OnGUI, then destroyed objects leave and a
		// pending level loads.
		public static void Frame()
		{
			time = ++frames * FrameTime;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts()) Call(script, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.owner.gameObject.destroyed) routines.Remove(routine);
				else if (time + 1e-6 >= routine.due) Step(routine);
			Drawn = new List<GUI.Drawn>();
			foreach (MonoBehaviour script in Scripts())
			{
				GUI.Reset();
				Call(script, "OnGUI");
			}
			click = null;
			objects.RemoveAll(o => o.destroyed);
			if (pendingLevel != null) Load(pendingLevel);
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Max(1, Math.Round(seconds / FrameTime)); i++) Frame();
		}

		// A click at GUI point (x, y), origin top left: the mouse goes down there for one frame, the GUI
		// control under it takes the click, then the mouse goes up in the next frame.
		public static void Click(float x, float y)
		{
			mouse = new Vector3(x, Screen.height - y, 0);
			click = new Vector2(x, y);
			mouseDown = true;
			Frame();
			mouseDown = false;
			Release();
		}

		// Presses at (x1, y1), moves over several frames to (x2, y2) and releases there; no GUI click.
		public static void Drag(float x1, float y1, float x2, float y2)
		{
			mouse = new Vector3(x1, Screen.height - y1, 0);
			mouseDown = true;
			Frame();
			mouseDown = false;
			for (int i = 1; i <= 10; i++)
			{
				mouse = new Vector3(x1 + (x2 - x1) * i / 10, Screen.height - (y1 + (y2 - y1) * i / 10), 0);
				Frame();
			}
			Release();
		}

		static void Release()
		{
			mouseUp = true;
			Frame();
			mouseUp = false;
		}

		internal static Vector2? TakeClick(Rect shown)
		{
			if (click is not Vector2 point || !shown.Contains(point)) return null;
			click = null;
			return point;
		}

		internal static void Add(GameObject gameObject) => objects.Add(gameObject);

		internal static void Destroy(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) component.destroyed = true;
		}

		internal static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

		// Runs a coroutine to its next yield: WaitForSeconds(t) resumes t seconds on, anything else next frame.
		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext()) return;
			routine.due = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 1e-3);
			routines.Add(routine);
		}

		// Calls a script's method of that name (public or not), starting it as a coroutine when it is one.
		internal static void Call(MonoBehaviour script, string name)
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) Invoke(script, method, null);
		}

		internal static void Invoke(MonoBehaviour script, MethodInfo method, object[] arguments)
		{
			object result;
			try { result = method.Invoke(script, arguments); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) StartCoroutine(script, routine);
		}

		static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}
}
