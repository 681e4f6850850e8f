// Stand-in for Unity 4's AndroidJavaClass/AndroidJavaObject, bound to the game's Android activity
// (com.games.apps.main.MainPanelActivity: ads, Google Play sign-in and leaderboards, share, exit).
// Each call is recorded as "name(args)" in Host.calls; Call<T> answers from Host.answers, else default(T):
// signed out, no ad interval, until the host or a test sets an answer.

namespace UnityEngine {

	public class AndroidJavaObject : System.IDisposable {

		public void Call (string methodName, params object[] args) {
			Host.calls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T> (string methodName, params object[] args) {
			Call(methodName, args);
			string answer;
			if(!Host.answers.TryGetValue(methodName, out answer)) return default(T);
			return (T)System.Convert.ChangeType(answer, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}

		public void Dispose () {}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) {}

		public T GetStatic<T> (string fieldName) {
			return (T)(object)new AndroidJavaObject();
		}
	}
}
