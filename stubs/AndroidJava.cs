// Stand-in for Unity's bridge to Java: reaches the stand-in classes that the host installed under their Java names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static Dictionary<string, Type> installed = new Dictionary<string, Type>();
		protected Type type;
		object target;

		protected AndroidJavaObject(Type type, object target)
		{
			this.type = type;
			this.target = target;
		}

		protected static T Wrap<T>(object result)
		{
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(result.GetType(), result) : result);
		}

		public void Call(string name, params object[] args)
		{
			Call<object>(name, args);
		}

		public T Call<T>(string name, params object[] args)
		{
			args = Array.ConvertAll(args, arg => arg is AndroidJavaObject java ? java.target : arg);
			// Methods are found by name only, so an overloaded name throws here, while Unity
			// matches overloads by argument types.
			return Wrap<T>(type.GetMethod(name).Invoke(target, args));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(installed[className], null)
		{
		}

		public T GetStatic<T>(string name)
		{
			return Wrap<T>(type.GetField(name).GetValue(null));
		}

		public T CallStatic<T>(string name, params object[] args)
		{
			return Call<T>(name, args);
		}
	}
}
