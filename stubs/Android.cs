// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no Android
// device or Java VM here: a class is only named, and each call is logged and answers nothing.
namespace UnityEngine {
	public class AndroidJavaObject {
		public readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { Debug.Log("Android: class " + className); }
		public T CallStatic<T>(string methodName, params object[] args) {
			Debug.Log("Android: " + className + "." + methodName + "() called; no device answers");
			return default(T);
		}
		public T GetStatic<T>(string fieldName) {
			Debug.Log("Android: " + className + "." + fieldName + " read; no device answers");
			return default(T);
		}
	}
}
