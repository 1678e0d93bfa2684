// Stand-in for Unity's AndroidJavaObject / AndroidJavaClass - not the real engine. There is no
// device: calls do nothing and answer the default value, or a stand-in object where an object is
// asked for; an activity started with an intent is shown, as an opened link is.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string name;
		readonly object[] args;

		public AndroidJavaObject(string className, params object[] args) { name = className; this.args = args; }

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
				EngineHost.See("activity " + string.Join(" ", intent.args));
		}
		public T Call<T>(string methodName, params object[] args) => Answer<T>(name + "." + methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(name + "." + methodName, args);
		public T GetStatic<T>(string fieldName) => Answer<T>(name + "." + fieldName);
		public void Dispose() { }

		static T Answer<T>(string name, params object[] args)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name, args) : default;
		}

		// As its maker is named: the class, or the call that answered it, with its arguments.
		public override string ToString()
		{
			return name + "(" + string.Join(", ", Array.ConvertAll(args, a => a ?? "null")) + ")";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
