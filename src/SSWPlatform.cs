/*
 * Wraps calls into the current Android activity for the score service: setup with an app id and
 * secret, score reporting, and three ShowRank overloads. Each call fetches the activity from
 * UnityPlayer, invokes the Java method by name with the given arguments, and disposes both handles
 * at once. It works only where AndroidJavaClass can reach a Java player activity.
 */
using UnityEngine;

public class SSWPlatform {

	public static void InitSSW(string appid, string secret) {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("SSWInit", appid, secret);
		}
	}

	public static void ReportScore(string score) {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("SSWUpdateScore", score);
		}
	}

	public static void ShowRank() {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("SSWShowRank");
		}
	}
	
	/// <summary>
	/// The overloads differ only in the arguments they forward, so the activity needs an
	/// SSWShowRank signature that matches each one.
	/// </summary>
	public static void ShowRank(bool order) {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("SSWShowRank", order);
		}
	}

	public static void ShowRank(bool order, string mode) {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("SSWShowRank", order, mode);
		}
	}

}
