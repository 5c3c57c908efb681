// Stand-in for the Facebook SDK (6.x API): FBComponentFactory, components on the SDK's one persistent object.
using UnityEngine;

namespace Facebook {
	public static class FBComponentFactory {
		static GameObject facebookGameObject;

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour {
			if (facebookGameObject == null) {
				facebookGameObject = new GameObject("UnityFacebookSDKPlugin");
				Object.DontDestroyOnLoad(facebookGameObject);
			}
			T component = facebookGameObject.GetComponent<T>();
			if (component == null) {
				component = facebookGameObject.AddComponent<T>();
			}
			return component;
		}
	}
}
