/*
 * SH shares one fixed invitation text, passed as both the content and the title.
 */
using UnityEngine;

public class Share : MonoBehaviour {

	void SH() {
		EasySDK.CallShare("快邀请好友一同来玩锤子吧！", "快邀请好友一同来玩锤子吧！");
	}

}
