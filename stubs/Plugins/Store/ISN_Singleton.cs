// Stand-in for the iOS native plug-in: ISN_Singleton, the one persistent object of a plug-in class,
// made on first use.
using UnityEngine;

public abstract class ISN_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : MonoBehaviour {
	static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = Object.FindObjectOfType<T>();
				if (_instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					Object.DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public static bool HasInstance { get { return _instance != null; } }
}
