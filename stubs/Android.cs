// Device stand-in for the Android Java bridge: an intent keeps what is put in it, and starting it
// prints the share it carries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public AndroidJavaObject (string className, params object[] args)
		{
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)(fieldName == "currentActivity" ? new AndroidJavaObject ("android.app.Activity") : (object)("android.intent." + fieldName));
		}

		/// <summary>
		/// setAction, setType and putExtra: the last argument is kept under the key, else the
		/// method's name.
		/// </summary>
		public T Call<T> (string methodName, params object[] args)
		{
			extras[args.Length > 1 ? (string)args[0] : methodName] = args[args.Length - 1];
			return (T)(object)this;
		}

		public void Call (string methodName, params object[] args)
		{
			AndroidJavaObject intent = (AndroidJavaObject)args[0];
			Console.WriteLine ("share: " + intent.extras["android.intent.EXTRA_SUBJECT"] + " | " + intent.extras["android.intent.EXTRA_TEXT"]);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
