/*
 * Keeps one persistent bridge from the game to native services. Awake keeps the first copy across
 * scene loads, and Start then initializes analytics and the share setup. Pause and quit events map
 * to analytics session calls. The static Call methods go through the stored instance to
 * UmengController and SocialSdkController, while purchases go straight to the Android activity.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class EasySDK : MonoBehaviour {

	/// <summary>
	/// 静态实例
	/// </summary>
	private static EasySDK instance;
	/// <summary>
	/// 获取实例
	/// </summary>
	public static EasySDK Instance { 
		get { 
			// Resolves lazily: it tries the stored instance first, then any EasySDK already in the
			// scene, and only when none exists does it create a new GameObject carrying one.
			if (instance == null) { 
				instance = FindObjectOfType (typeof(EasySDK)) as EasySDK; 
				
				if (instance == null) { 
					instance = new GameObject("EasySDK").AddComponent<EasySDK>(); 
				}
			} 

			return instance; 
		} 
	}

	#region Internal Methods
	[DllImport("__Internal", EntryPoint = "_umengShare")]
	public static extern void _umengShare(string shareContent);

	[DllImport("__Internal", EntryPoint = "_umengFeedBack")]
	public static extern void _umengFeedBack();

	[DllImport("__Internal", EntryPoint = "_initAds")]
	public static extern void _initAds(int adsPoint);
	
	[DllImport("__Internal", EntryPoint = "_showAds")]
	public static extern void _showAds();
	
	[DllImport("__Internal", EntryPoint = "_hideAds")]
	public static extern void _hideAds();

	[DllImport("__Internal", EntryPoint = "_purchases")]
	public static extern void _purchases(string productID);
	#endregion

	#region Variable
	// Umeng
	public string umengAppKey = "YOUR_UMENG_APP_KEY";
	// 友盟分享从哪来
	public bool shareUseQQ = true, shareUseWeixin = true, shareUseWeibo = true;
	// 友盟分享微信一键设置，若不填则不能发送到微信
	public string weixinAppId = "YOUR_WEIXIN_APP_ID";
	public string weixinAppSecret = "YOUR_WEIXIN_APP_SECRET";	
	// 友盟分享QQ一键设置，若不填则不能发送到QQ好友
	public string qqAppId = "YOUR_QQ_APP_ID";
	public string qqAppSecret = "YOUR_QQ_APP_SECRET";	
	// 分享的标题,内容，链接，图片
	public string shareTitle = "分享标题";
	private string shareContent = "分享内容";
	public string shareUrl = "http://www.studio.example";
	public Texture2D shareimg;			// 图片大小最好不要超过32K，32*32像素
	// 移动MM支付
	private string mmpayAppId = "YOUR_MMPAY_APP_ID";
	private string mmpayAppSecret = "YOUR_MMPAY_APP_SECRET";
	// 网站统计
	public string sswAppID = "YOUR_SSW_APP_ID";
	private string sswAppSecret = string.Empty;
	// 广告
	private string adsMogoKey = "YOUR_ADSMOGO_KEY";
	private bool isPause = true;
	#endregion
	
	#region Umeng Method	
	// Use this for initialization
	void Awake () {
		// The first copy survives scene loads; a later copy, such as one in a reloaded scene,
		// destroys its own GameObject, so only one bridge remains.
		if(instance == null) {
			instance = this; 
			DontDestroyOnLoad(gameObject);
		} 
		else { 
			if(instance != this) {
				Destroy(gameObject); 
				return; 
			}
		}

	}
	
	void Start () {
		// InitUmeng must run before the resume call, because it sets the channel string that
		// onResume forwards along with the key.
		UmengController.InitUmeng(umengAppKey);
		UmengController.onResume(umengAppKey,UmengController.channel);
		
		SocialSdkController.InitSocial(umengAppKey, shareTitle , shareContent, shareUrl, shareUseQQ, shareUseWeixin, shareUseWeibo); 
	}
	
	/// <summary>
	/// Going to background becomes an analytics pause, and returning becomes a resume with the same
	/// key and channel as at startup.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {            
		isPause = pauseStatus;
		if (isPause ){
			UmengController.onPause();
		} else {
			UmengController.onResume(umengAppKey,UmengController.channel);
		}
	}
	
	void OnApplicationQuit() {
		UmengController.onKillProcess();
	}
	
	void UmengShare(string shareContent ){
		SocialSdkController.OpenShare (shareContent);
	}
	
	void UmengShare(string shareContent, string shareTitle) {
		SocialSdkController.OpenShare (shareContent, shareTitle);
	}
	
	void UmengFeedBack() {
		UmengController.UmengFeedBack();
	}
	
	// 调用分享,默认没有Title
	public static void CallShare(string shareContent) {
		// Reads the field set in Awake, not the Instance property, so an EasySDK must already have
		// woken in a scene before any static Call method runs.
		instance.UmengShare (shareContent);
	}
	
	// 调用分享,带分享的Title
	public static void CallShare(string shareContent, string shareTitle) {
		instance.UmengShare (shareContent, shareTitle);
	}
	
	// 调用反馈
	public static void CallFeedBack(){
		instance.UmengFeedBack ();
		
	}
	
	#endregion
	
	#region Ads And Pay Method
	
	public static void CallInitAds(int adsPoint){
	}
	
	public static void CallShowAds(){
	}
	
	public static void CallHideAds(){
	}

	// 调用支付
	public static void CallPurchases(string payCode){
		// Fetches the current activity from UnityPlayer and calls its purchases method with the
		// pay code; both using blocks dispose their Java handles right after the call.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			jo.Call ("purchases", payCode);
		}
	}

	#endregion

	#region SSW Method	

	public void SSWSdkConfig(string orientationStr) {
	}
	
	/// <summary>
	/// The share and pay callbacks only write to the log, with the pay code or reason appended
	/// where one is given.
	/// </summary>
	public void ShareCallBackSuccess() {
		Debug.Log("UnityShareCallBackSuccess");
	}
	
	public void ShareCallBackFailed() {
		Debug.Log("UnityShareCallBackFailed");
	}
	
	public void PaySuccess(string paycode) {
		Debug.Log("PaySuccess" + paycode);
	}
	
	public void PayFailed(string Reason) {
		Debug.Log("PayFailed" + Reason);
	}
	#endregion
}
