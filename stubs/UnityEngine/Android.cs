// Stand-in for the Android host that runs the game (a plain stand-in, not Android or Unity's Java
// bridge): AndroidJavaObject and AndroidJavaClass as YAdsController uses them. The class
// com.unity3d.player.UnityPlayer's static currentActivity is UnityPlayerActivity, a stand-in activity
// that prints and keeps each call. Its replies reach the game as UnitySendMessage does: SendMessage on
// the named GameObject, which the start's "send" command does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args)
		{
			throw new Exception("No Java method " + methodName);
		}

		public virtual T Call<T>(string methodName, params object[] args)
		{
			throw new Exception("No Java method " + methodName);
		}

		public virtual T GetStatic<T>(string fieldName)
		{
			throw new Exception("No Java field " + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public override T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)UnityPlayerActivity.current;
			return base.GetStatic<T>(fieldName);
		}
	}

	public class UnityPlayerActivity : AndroidJavaObject
	{
		public static UnityPlayerActivity current = new UnityPlayerActivity();

		/// <summary>
		/// Each call as "method(arg, arg)".
		/// </summary>
		public readonly List<string> calls = new List<string>();

		/// <summary>
		/// The answer to GetCustomText, the host's settings; none by default.
		/// </summary>
		public int[] customText;

		public override void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("[host] " + call);
		}

		public override T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return methodName == "GetCustomText" ? (T)(object)customText : base.Call<T>(methodName, args);
		}
	}
}
