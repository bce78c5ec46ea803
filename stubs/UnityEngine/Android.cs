// Stand-in for the Android side: Unity's Android player, its activity and the Umeng, MM pay and SSW SDKs behind it. Every call is printed and kept; purchases and openShare answer into Unity as UnityPlayer.UnitySendMessage does. Billing answers unpaid unless a test sets paid.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		public static List<string> calls = new List<string>();
		public static bool paid;
		string name;

		public AndroidJavaObject(string name) {
			this.name = name;
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void Call(string methodName, params object[] args) {
			string call = name + "." + methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("android: " + call);
			if(methodName == "purchases") UnitySendMessage("EasySDK", paid ? "PaySuccess" : "PayFailed", paid ? args[0] : "unpaid");
			if(methodName == "openShare") UnitySendMessage("EasySDK", calls.Exists(c => c.Contains(".initShare(")) ? "ShareCallBackSuccess" : "ShareCallBackFailed", "");
		}

		public void CallStatic(string methodName, params object[] args) {
			Call(methodName, args);
		}

		static void UnitySendMessage(string obj, string method, object value) {
			GameObject.Find(obj).SendMessage(method, value);
		}

		public override string ToString() {
			return name;
		}

		public void Dispose() {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
