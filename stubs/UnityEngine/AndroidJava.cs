// Stand-in of Unity's Java bridge and of the Java side behind it (the Unity activity and the SDK
// it holds): not Java. Every Call is recorded where the host can read it; Call<T> answers
// default(T) unless a test's own call set an answer for that method, so nothing is ever paid and
// no signature is ever accepted by itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
        static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        // Read by the host: every call made, in order.
        public static readonly List<(AndroidJavaObject target, string method, object[] args)> calls =
            new List<(AndroidJavaObject, string, object[])>();

        public string className { get; }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        // A test's own call: what the Java side answers to this method from now on.
        public static void Answer(string method, object value) => answers[method] = value;

        internal static void Reset()
        {
            calls.Clear();
            answers.Clear();
        }

        public void Call(string methodName, params object[] args) => calls.Add((this, methodName, args));

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return answers.TryGetValue(methodName, out object v) ? (ReturnType)v : default;
        }

        // UnityPlayer's static currentActivity is the activity; other fields are null.
        public FieldType GetStatic<FieldType>(string fieldName) =>
            fieldName == "currentActivity" ? (FieldType)(object)activity : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
