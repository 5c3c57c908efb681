// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass; there is no Java runtime here, so calls give the default value.
namespace UnityEngine {
	public class AndroidJavaClass {
		public AndroidJavaClass(string className) {
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
			return default(ReturnType);
		}
	}
}
