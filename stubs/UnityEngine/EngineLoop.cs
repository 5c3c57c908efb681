// Stand-in for the Unity engine (UnityEngine): EngineLoop, the one class here that Unity lacks. It keeps the scene's objects,
// runs frames (Start, FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, pending destroys, pending
// scene loads) and holds the scenes a host registers in code, since scene files are not read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine {
	/// <summary>
	/// Keeps the program's objects, behaviours, coroutines, Invoke timers, pending destroys and
	/// pending loads in static lists that GameObject, MonoBehaviour, Coroutine and Application feed
	/// through the internal methods. A host registers scenes with AddScene, queues one with
	/// Application.LoadLevel, then calls Run, or Frame itself for each frame. Callbacks may add or
	/// destroy objects mid-walk, so loops walk ToArray copies, and destroyed entries are only
	/// flagged, then swept from the lists at the end of Frame. Destroying a GameObject works over
	/// its whole subtree in passes: mark it dying, send OnDisable, send OnDestroy to behaviours
	/// that woke, flag everything destroyed, then detach the root from its parent.
	/// </summary>
	public static class EngineLoop {
		private const float FixedStep = 0.02f;

		private sealed class InvokeTimer {
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeat;
			public bool cancelled;
		}

		private sealed class PendingDestroy {
			public Object target;
			public float due;
		}

		private sealed class PendingLoad {
			public string scene;
			public AsyncOperation operation;
		}

		private static readonly List<GameObject> s_Objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
		private static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
		private static readonly List<PendingLoad> s_Loads = new List<PendingLoad>();
		private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		private static readonly List<string> s_SceneOrder = new List<string>();
		internal static readonly Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();
		private static float s_FixedTime;
		internal static bool s_Quit;
		internal static int s_MainThread;

		// Unity's runtime carries the code pages (GB2312 among them) that .NET keeps in a provider.
		static EngineLoop() {
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
		}

		// Registers a scene: build makes its root objects when Application.LoadLevel loads it.
		public static void AddScene(string name, Action build) {
			if (!s_Scenes.ContainsKey(name)) {
				s_SceneOrder.Add(name);
			}
			s_Scenes[name] = build;
		}

		// Registers parts of a prefab that a placeholder can't guess (in Unity they come from the prefab
		// file): build runs on the placeholder when Resources.Load first makes the prefab at path.
		public static void AddPrefab(string path, Action<GameObject> build) {
			Action<GameObject> before;
			s_Prefabs[path] = s_Prefabs.TryGetValue(path, out before) ? before + build : build;
		}

		// An active root object standing for one made by a scene file: Transform.Find makes the children
		// it looks up, GetComponent adds what it asks for.
		public static GameObject Placeholder(string name) {
			return new GameObject(name, true, true, false, true);
		}

		// Runs frames at Application.targetFrameRate until Application.Quit() is called.
		public static void Run() {
			s_Quit = false;
			Stopwatch clock = Stopwatch.StartNew();
			double next = 0;
			while (!s_Quit) {
				Frame();
				// A targetFrameRate of zero or less gives 60 frames a second here, whereas Unity's
				// desktop player then runs frames as fast as it can.
				int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
				next += 1000.0 / rate;
				double wait = next - clock.Elapsed.TotalMilliseconds;
				if (wait > 0) {
					Thread.Sleep((int)wait);
				} else {
					next = clock.Elapsed.TotalMilliseconds;
				}
			}
			foreach (MonoBehaviour behaviour in s_Behaviours.ToArray()) {
				if (!behaviour.m_Destroyed) {
					Messages.Call(behaviour, "OnApplicationQuit");
				}
			}
		}

		// Runs one frame.
		public static void Frame() {
			s_MainThread = Environment.CurrentManagedThreadId;
			Time.BeginFrame();
			MonoBehaviour[] behaviours = s_Behaviours.ToArray();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.m_Started && behaviour.m_EnableCalled && !behaviour.m_Destroyed) {
					behaviour.m_Started = true;
					Messages.Call(behaviour, "Start");
				}
			}
			behaviours = s_Behaviours.ToArray();
			for (int step = 0; step < 20 && s_FixedTime + FixedStep <= Time.time; step++) {
				s_FixedTime += FixedStep;
				CallRunning(behaviours, "FixedUpdate");
			}
			if (s_FixedTime + FixedStep <= Time.time) {
				s_FixedTime = Time.time;
			}
			CallRunning(behaviours, "Update");
			RunInvokes();
			foreach (Coroutine coroutine in s_Coroutines.ToArray()) {
				if (coroutine.IsReady()) {
					coroutine.Step();
				}
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
			CallRunning(s_Behaviours.ToArray(), "LateUpdate");
			RunDestroys();
			PendingLoad[] loads = s_Loads.ToArray();
			s_Loads.Clear();
			foreach (PendingLoad load in loads) {
				LoadScene(load.scene);
				// What the scene's Awakes destroyed goes before any Start runs, as in Unity.
				RunDestroys();
				if (load.operation != null) {
					load.operation.Finish();
				}
			}
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		static void CallRunning(MonoBehaviour[] behaviours, string message) {
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.m_Started && behaviour.m_EnableCalled && !behaviour.m_Destroyed) {
					Messages.Call(behaviour, message);
				}
			}
		}

		internal static void Register(GameObject go) {
			s_Objects.Add(go);
		}

		internal static void Register(MonoBehaviour behaviour) {
			s_Behaviours.Add(behaviour);
		}

		// The live scene objects, as a copy that lookups may change while walking it.
		internal static GameObject[] Objects() {
			return s_Objects.FindAll(o => !o.m_Destroyed && !o.m_Dying).ToArray();
		}

		internal static Object FindObjectOfType(Type type) {
			foreach (GameObject go in s_Objects.ToArray()) {
				if (go.m_Destroyed || !go.activeInHierarchy) {
					continue;
				}
				foreach (Component c in go.m_Components) {
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) {
						return c;
					}
				}
			}
			return null;
		}

		// Brings a behaviour's calls in line with its state: Awake once its object is active, then OnEnable
		// or OnDisable as it becomes running or stops.
		internal static void UpdateState(MonoBehaviour behaviour) {
			GameObject go = behaviour.m_GameObject;
			if (behaviour.m_Destroyed || go == null || go.m_Dying) {
				return;
			}
			if (go.activeInHierarchy && !behaviour.m_Awoken) {
				behaviour.m_Awoken = true;
				Messages.Call(behaviour, "Awake");
			}
			bool running = behaviour.m_Enabled && go.activeInHierarchy && !behaviour.m_Destroyed;
			if (running && !behaviour.m_EnableCalled) {
				behaviour.m_EnableCalled = true;
				Messages.Call(behaviour, "OnEnable");
			} else if (!running && behaviour.m_EnableCalled) {
				behaviour.m_EnableCalled = false;
				Messages.Call(behaviour, "OnDisable");
			}
		}

		// go became active or inactive in the hierarchy: every behaviour under it follows.
		internal static void ActiveChanged(GameObject go) {
			bool active = go.activeInHierarchy;
			foreach (Component c in go.m_Components.ToArray()) {
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour == null || behaviour.m_GameObject != go) {
					continue;
				}
				if (!active) {
					StopCoroutines(behaviour);
				}
				UpdateState(behaviour);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) {
				if (child.m_GameObject.m_ActiveSelf && child.m_Parent == go.m_Transform) {
					ActiveChanged(child.m_GameObject);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine(owner, routine);
			s_Coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) {
			foreach (Coroutine coroutine in s_Coroutines) {
				if (coroutine.m_Owner == owner && coroutine.m_Routine == routine) {
					coroutine.Stop();
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine coroutine in s_Coroutines) {
				if (coroutine.m_Owner == owner) {
					coroutine.Stop();
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) {
			InvokeTimer timer = new InvokeTimer();
			timer.owner = owner;
			timer.method = method;
			timer.due = Time.time + time;
			timer.repeat = repeat;
			s_Invokes.Add(timer);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method) {
			foreach (InvokeTimer timer in s_Invokes) {
				if (timer.owner == owner && (method == null || timer.method == method)) {
					timer.cancelled = true;
				}
			}
			s_Invokes.RemoveAll(t => t.cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method) {
			return s_Invokes.Exists(t => t.owner == owner && t.method == method && !t.cancelled);
		}

		static void RunInvokes() {
			foreach (InvokeTimer timer in s_Invokes.ToArray()) {
				if (timer.cancelled || timer.due > Time.time) {
					continue;
				}
				if (timer.owner.m_Destroyed) {
					timer.cancelled = true;
					continue;
				}
				if (timer.repeat > 0f) {
					timer.due += timer.repeat;
				} else {
					timer.cancelled = true;
				}
				if (!Messages.Call(timer.owner, timer.method)) {
					Debug.LogError("Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
				}
			}
			s_Invokes.RemoveAll(t => t.cancelled);
		}

		internal static void ScheduleDestroy(Object target, float delay) {
			if ((object)target == null || target.m_Destroyed) {
				return;
			}
			PendingDestroy pending = new PendingDestroy();
			pending.target = target;
			pending.due = Time.time + delay;
			s_Destroys.Add(pending);
		}

		static void RunDestroys() {
			List<PendingDestroy> due = s_Destroys.FindAll(d => d.due <= Time.time);
			s_Destroys.RemoveAll(d => d.due <= Time.time);
			foreach (PendingDestroy pending in due) {
				DestroyNow(pending.target);
			}
		}

		internal static void DestroyNow(Object target) {
			if (target.m_Destroyed) {
				return;
			}
			GameObject go = target as GameObject;
			if (go != null) {
				DestroyGameObject(go);
				return;
			}
			Component component = target as Component;
			if (component == null) {
				target.m_Destroyed = true;
				return;
			}
			if (component is Transform) {
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				StopCoroutines(behaviour);
				CancelInvoke(behaviour, null);
				if (behaviour.m_EnableCalled) {
					behaviour.m_EnableCalled = false;
					Messages.Call(behaviour, "OnDisable");
				}
				if (behaviour.m_Awoken) {
					Messages.Call(behaviour, "OnDestroy");
				}
			}
			component.m_Destroyed = true;
			if (component.m_GameObject != null) {
				component.m_GameObject.m_Components.Remove(component);
			}
		}

		static void DestroyGameObject(GameObject root) {
			if (root.m_Dying) {
				return;
			}
			List<GameObject> all = new List<GameObject>();
			Collect(root.m_Transform, all);
			foreach (GameObject go in all) {
				go.m_Dying = true;
			}
			foreach (GameObject go in all) {
				foreach (Component c in go.m_Components) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour == null || behaviour.m_Destroyed) {
						continue;
					}
					StopCoroutines(behaviour);
					CancelInvoke(behaviour, null);
					if (behaviour.m_EnableCalled) {
						behaviour.m_EnableCalled = false;
						Messages.Call(behaviour, "OnDisable");
					}
				}
			}
			foreach (GameObject go in all) {
				foreach (Component c in go.m_Components.ToArray()) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour != null && behaviour.m_Awoken && !behaviour.m_Destroyed) {
						Messages.Call(behaviour, "OnDestroy");
					}
				}
			}
			foreach (GameObject go in all) {
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) {
					c.m_Destroyed = true;
				}
			}
			Transform t = root.m_Transform;
			if (t.m_Parent != null) {
				t.m_Parent.m_Children.Remove(t);
				t.m_Parent = null;
			}
		}

		static void Collect(Transform t, List<GameObject> all) {
			if (t.m_GameObject.m_Destroyed || t.m_GameObject.m_Dying) {
				return;
			}
			all.Add(t.m_GameObject);
			foreach (Transform child in t.m_Children) {
				Collect(child, all);
			}
		}

		// Queues a scene load for the end of the frame (a load asked for while loading waits a frame).
		internal static AsyncOperation RequestLoad(string scene, bool async) {
			PendingLoad load = new PendingLoad();
			load.scene = scene;
			load.operation = async ? new AsyncOperation() : null;
			s_Loads.Add(load);
			return load.operation;
		}

		// The root objects of the loaded scene: those the next scene load destroys.
		public static List<GameObject> SceneRoots() {
			return s_Objects.FindAll(go => !go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad);
		}

		static void LoadScene(string scene) {
			Action build;
			if (!s_Scenes.TryGetValue(scene, out build)) {
				Debug.LogError("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in s_Objects.ToArray()) {
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) {
					DestroyNow(go);
				}
			}
			s_Destroys.RemoveAll(d => d.target.m_Destroyed);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			// The level passed to OnLevelWasLoaded is the scene's place in AddScene registration
			// order, whereas Unity passes its build index; the first scene registered is 0.
			int level = s_SceneOrder.IndexOf(scene);
			Application.s_LoadedLevelName = scene;
			Console.WriteLine("[scene] " + scene);
			try {
				build();
			} catch (Exception e) {
				Debug.LogException(e);
			}
			foreach (MonoBehaviour behaviour in s_Behaviours.ToArray()) {
				if (!behaviour.m_Destroyed && behaviour.m_GameObject.activeInHierarchy) {
					Messages.Call(behaviour, "OnLevelWasLoaded", level);
				}
			}
		}
	}
}
