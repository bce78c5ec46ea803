/*
 * Forwards share setup and share requests to the current Android activity by method name.
 */
using UnityEngine;

public class SocialSdkController {


	// 初始化分享参数
	public static void InitSocial(string umengAppKey, string title, string content, 
	                              string url, bool useQQ, bool useWeixin, bool useWeibo) {
		// The seven values are boxed into one object array in the order initShare receives them.
		object[] parameter = new object[7] {umengAppKey, title, content, url, 
			useQQ, useWeixin, useWeibo};
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("initShare", parameter);
		}
	}
	
	// 带标题分享
	public static void OpenShare(string shareContent, string shareTitle) {
		Debug.Log (shareTitle);
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("openShare", shareContent, shareTitle);
		}
	}

	// 默认标题分享
	public static void OpenShare(string shareContent) {
		// A share without a title sends an empty title through the two-argument overload, which
		// also logs that title.
		OpenShare (shareContent, string.Empty);
	}
}
