/*
 * Maps static calls onto the game analytics agent class and the current activity. The nested
 * holder's static constructor loads the agent class, passes it to UMGameAnalyticsTool.Init and
 * captures the activity, so both are created once, on first use of Agent or Context. InitUmeng
 * sets the channel, initializes the agent and starts a level, and the session calls pass the
 * activity through.
 */
using UnityEngine;

using UMGameAnalyticsLibForAndroid;

public class UmengController {
	
	// 第一次启动时候的渠道
	public static string channel = null;
	//umeng的appkey
	// Use this for initialization
	public static void InitUmeng(string appkey){
		channel = "xiaomi";
		UMGameAgentInit();
		Agent.CallStatic("startLevel", "Game"); // 关卡开始
	}
	
	public static void UmengFeedBack() {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call("ShowFeedback");
		}
	}
	
	// 静态初始化Mobclick类，获取mobclick和任务栈AndroidJavaObject
	private static class SingletonHolder {
		/// <summary>
		/// This field initializer runs before the static constructor body, so the agent class
		/// already exists when it is passed to UMGameAnalyticsTool.Init.
		/// </summary>
		public static AndroidJavaClass instance_mobclick = new AndroidJavaClass ("com.umeng.analytics.game.UMGameAgent");
		public static AndroidJavaObject instance_context;
		static SingletonHolder() {
			UMGameAnalyticsTool.Init (instance_mobclick);
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
	}
	
	protected static AndroidJavaClass Agent {
		get {return SingletonHolder.instance_mobclick;}
	}
	
	protected static AndroidJavaObject Context {
		get {return SingletonHolder.instance_context;}
	}
	
	//com/umeng/analytics/game/UMGameAgent类的成员函数映射。
	public static void UMGameAgentInit() {
		Agent.CallStatic( "init", Context );
	}
	
	public static void onResume() {
		Agent.CallStatic( "onResume", Context);
	}
	
	public static void onResume(string appkey, string channelId) {
		Agent.CallStatic( "onResume", Context, appkey, channelId );
	}
	
	public static void onPause() {
		Agent.CallStatic( "onPause", Context);
	}
		
	public static void onKillProcess() {
		Agent.CallStatic( "onKillProcess", Context);
	}
}	
