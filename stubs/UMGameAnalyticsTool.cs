// Stand-in for Umeng's Unity plug-in helper, which hands UMGameAgent's class to the plug-in; the Android side's stand-in prints the agent's calls.
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid {
	public static class UMGameAnalyticsTool {
		public static void Init(AndroidJavaClass agent) {
		}
	}
}
