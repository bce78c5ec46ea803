/*
 * Checks the game through the same command lines the start reads, then asserts on objects fetched
 * by name, their components and fields, the captured console text and the Android side's call log.
 * Find returns only active objects, so Assert.Null on a name means hidden or removed. Round brings
 * the game to a started round, and Runner and Thrown fetch a runner's Player and the active hammer
 * copy.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Each test starts the game as the start does and types its lines; the engine is static, so this one class runs its tests one at a time.
public class Tests {
	/// <summary>
	/// Captures everything printed, so facts can look for callback and share text.
	/// </summary>
	StringWriter output = new StringWriter();

	public Tests() {
		// a new run, as Unity's fresh domain: no EasySDK instance yet, nothing sent to the Android side
		typeof(EasySDK).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		AndroidJavaObject.calls.Clear();
		AndroidJavaObject.paid = false;
		// Redirected before Boot, so lines printed on the first frame are kept too.
		System.Console.SetOut(output);
		Program.Boot();
	}

	/// <summary>
	/// Runs lines as Main would, but prints no screen.
	/// </summary>
	static void Type(params string[] lines) {
		foreach(string line in lines) Program.Run(line);
	}

	static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	static Player Runner(string name) {
		return Find(name).GetComponent<Player>();
	}

	static Hammer Thrown() {
		// The hammer template is out of the scene, so this finds only an active copy, or null when
		// none is out.
		return Object.FindObjectOfType<Hammer>();
	}

	static void Round() {
		// One second of title, then OP and one more second; the later facts start from here.
		Type("wait 1", "GameStart OP", "wait 1");
	}

	[Fact]
	public void TitleFadesInThenOpStartsTheRound() {
		Type("wait 1");
		// 60 frames fade White to 0, checked to three decimals, while Players is still hidden.
		Assert.Equal(0, Find("White").renderer.color.a, 3);
		Assert.Null(Find("Players"));
		Type("BlueHit Hit");
		Assert.Null(Thrown());
		Type("GameStart OP", "wait 0.25");
		Assert.Equal(-0.25f, Find("Title").transform.position.y);
		Type("wait 1.5");
		Assert.Equal(5.5f, Find("Title").transform.position.y);
		Assert.Equal(0, Find("Buttons").transform.position.y);
		Assert.True(Object.FindObjectOfType<Manager>().Start);
		Assert.Equal(-Runner("Red").transform.position.x, Runner("Blue").transform.position.x, 3);
		Assert.True(Runner("Blue").hold && Runner("Red").hold);
		Assert.Equal(3, Object.FindObjectOfType<GameProjectPool>()._available.Count);
	}

	[Fact]
	public void PlayersRunAndTurnAtTheEdges() {
		Round();
		float x = Runner("Blue").transform.position.x;
		Type("wait 0.5");
		// 30 frames move Blue by 1, so it runs 2 units a second.
		Assert.Equal(x + 1, Runner("Blue").transform.position.x, 3);
		// Placed at 3.6, Blue turns left, flips its scale and is below x 3 half a second later.
		Type("at Blue 3.6 0", "wait 0.5");
		Assert.Equal("left", Runner("Blue").direction);
		Assert.Equal(-1, Runner("Blue").transform.localScale.x);
		Assert.True(Runner("Blue").transform.position.x < 3);
		// The one frame after this at line is enough for Red to turn right.
		Type("at Red -3.6 0");
		Assert.Equal("right", Runner("Red").direction);
		Assert.NotNull(Find("BlueHit"));
		Assert.Null(Find("BlueJump"));
	}

	[Fact]
	public void BlueThrowsItsHammer() {
		Round();
		float x = Runner("Blue").transform.position.x;
		Type("BlueHit Hit");
		Assert.False(Runner("Blue").hold);
		Hammer hammer = Thrown();
		Vector2 v = hammer.rigidbody2D.velocity;
		// Speed 8 whatever the angle: the length of the velocity vector, with both parts at least
		// 0.
		Assert.Equal(8, Mathf.Sqrt(v.x * v.x + v.y * v.y), 3);
		Assert.True(v.x >= 0 && v.y >= 0);
		Assert.Equal(x + 0.25f, hammer.transform.position.x, 3);
		Assert.Equal("blue", hammer.color);
		Assert.True(hammer.fly);
		Assert.True(GameManager._instance.over);
		Type("wait 0.5");
		Assert.NotEqual(0, hammer.transform.rotation.eulerAngles.z);
		// After a throw the hit button hides and the jump button shows.
		Assert.Null(Find("BlueHit"));
		Assert.NotNull(Find("BlueJump"));
	}

	[Fact]
	public void BlueJumpsWithoutAHammerAndLands() {
		Round();
		Type("BlueHit Hit", "BlueJump Jump");
		Player blue = Runner("Blue");
		Assert.Equal(6, blue.rigidbody2D.velocity.y);
		Assert.True(blue.jump);
		Assert.Null(blue.GetComponent<tk2dSpriteAnimator>().playing);
		// Zeroing the velocity shows whether a second Jump in the air pushes again; the next
		// assert says it does not.
		blue.rigidbody2D.velocity = new Vector2(0, 0);
		Type("BlueJump Jump");
		Assert.Equal(0, blue.rigidbody2D.velocity.y);
		// Touching Ground ends the jump and sets the blueunhold clip.
		Type("touch Blue Ground");
		Assert.False(blue.jump);
		Assert.Equal("blueunhold", blue.GetComponent<tk2dSpriteAnimator>().playing);
	}

	[Fact]
	public void BlueHammerKillsRedAndScores() {
		Round();
		// A hammer touching its own thrower leaves it alive.
		Type("BlueHit Hit", "touch Hammer(Clone) Blue");
		Assert.False(Runner("Blue").die);
		Type("touch Hammer(Clone) Red");
		Player red = Runner("Red");
		// The hit runner is sent up at 2, the round stops, blue scores and the hammer leaves play,
		// with three available again.
		Assert.True(red.die);
		Assert.Equal(2, red.rigidbody2D.velocity.y);
		Assert.False(Object.FindObjectOfType<Manager>().Start);
		Assert.Equal("1", GameManager._instance.bluescore.text);
		Assert.Null(Thrown());
		Assert.Equal(3, Object.FindObjectOfType<GameProjectPool>()._available.Count);
	}

	[Fact]
	public void RedHammerKillsBlueAndScoresForRed() {
		Round();
		// Blue's Hit after its death throws nothing, so it still holds.
		Type("RedHit Hit", "touch Hammer(Clone) Red", "touch Hammer(Clone) Blue", "BlueHit Hit");
		Assert.False(Runner("Red").die);
		Assert.True(Runner("Blue").die);
		Assert.True(Runner("Blue").hold);
		Assert.Null(Thrown());
		Assert.Equal("0", GameManager._instance.bluescore.text);
		Assert.Equal("1", GameManager._instance.redscore.text);
	}

	[Fact]
	public void AGroundHammerIsPickedUpByAPlayerWithout() {
		Round();
		Type("BlueHit Hit", "touch Hammer(Clone) Ground");
		// On the ground the hammer stops flying and moves to layer 13.
		Assert.False(Thrown().fly);
		Assert.Equal(13, Thrown().gameObject.layer);
		// Red, still holding its own hammer, leaves this one lying; Blue, without one, takes it.
		Type("touch Hammer(Clone) Red");
		Assert.NotNull(Thrown());
		Type("touch Hammer(Clone) Blue");
		Assert.True(Runner("Blue").hold);
		Assert.Null(Thrown());
	}

	[Fact]
	public void AFallenPlayerEndsTheRoundAndANewOneStarts() {
		Round();
		// Moving Red to y -3.5 ends the round within that line's frame: Players and Pool are
		// hidden at once.
		Type("BlueHit Hit", "touch Hammer(Clone) Red", "at Red 3 -3.5");
		Assert.Null(Find("Players"));
		Assert.Null(Find("Pool"));
		// 0.02 s rounds to one frame, after which a fresh round has the runners back at about
		// ±3.5, both holding.
		Type("wait 0.02");
		Assert.Equal(-3.5f, Runner("Blue").transform.position.x, 1);
		Assert.Equal(3.5f, Runner("Red").transform.position.x, 1);
		Assert.True(Runner("Blue").hold && Runner("Red").hold && !Runner("Red").die);
		Assert.True(Object.FindObjectOfType<Manager>().Start);
		Assert.Equal(3, Object.FindObjectOfType<GameProjectPool>()._available.Count);
	}

	[Fact]
	public void FivePointsWinAndTheLevelLoadsAgain() {
		Round();
		// One kill short of the five points that win.
		GameManager._instance.blue = 4;
		Type("BlueHit Hit", "touch Hammer(Clone) Red", "wait 0.5");
		// Half a second after the fifth point, BlueWin is at 0, RedWin stays at 5.5 and White is
		// about half opaque.
		Assert.Equal(0, Find("BlueWin").transform.position.y);
		Assert.Equal(5.5f, Find("RedWin").transform.position.y);
		Assert.Equal(0.5f, Find("White").renderer.color.a, 1);
		// 0.6 s more reloads level 0: the score text is 0, Title is back at 0 and Players is
		// hidden.
		Type("wait 0.6");
		Assert.Equal("0", GameManager._instance.bluescore.text);
		Assert.Equal(0, Find("Title").transform.position.y);
		Assert.Null(Find("Players"));
		// Only one EasySDK is in the scene after the reload, and sharing still answers.
		Assert.Single(Engine.scene, go => go.GetComponent<EasySDK>() != null);
		Type("Share SH");
		Assert.Contains("UnityShareCallBackSuccess", output.ToString());
	}

	[Fact]
	public void PauseStopsTheGameUntilItGoesOn() {
		Round();
		Type("Pause Pua", "wait 0.5");
		Assert.Equal(GameState.Pause, GameManager._instance.gameState);
		float x = Runner("Blue").transform.position.x;
		Type("BlueHit Hit", "wait 0.5");
		// While paused, Blue neither moves nor throws.
		Assert.Equal(x, Runner("Blue").transform.position.x);
		Assert.True(Runner("Blue").hold);
		// Con resumes play, End is back at -5.5 and Blue runs on.
		Type("Pause Con", "wait 0.5");
		Assert.Equal(GameState.Runing, GameManager._instance.gameState);
		Assert.Equal(-5.5f, Find("End").transform.position.y);
		Assert.NotEqual(x, Runner("Blue").transform.position.x);
	}

	[Fact]
	public void SoundGoesOffAndOn() {
		Type("GameManager Soundoff");
		Assert.Null(Find("SoundOn"));
		Assert.NotNull(Find("SoundOff"));
		Assert.False(Find("Main Camera").audio.isPlaying);
		Type("GameManager Soundon");
		Assert.NotNull(Find("SoundOn"));
		Assert.Null(Find("SoundOff"));
		Assert.True(Find("Main Camera").audio.isPlaying);
	}

	[Fact]
	public void EscapeQuitsAndTellsUmeng() {
		// Quit takes effect at the end of the key's frame, and Umeng's kill call is the last one
		// made.
		Type("key Escape");
		Assert.False(Application.isPlaying);
		Assert.Equal("com.umeng.analytics.game.UMGameAgent.onKillProcess(currentActivity)", AndroidJavaObject.calls.Last());
	}

	[Fact]
	public void TheDZoneTurnsCollidersOffWhileInside() {
		Round();
		Type("BlueHit Hit", "touch Blue D", "touch Hammer(Clone) D");
		Assert.False(Runner("Blue").GetComponent<BoxCollider2D>().enabled);
		Assert.False(Thrown().GetComponent<PolygonCollider2D>().enabled);
		Type("leave Blue D", "leave Hammer(Clone) D");
		Assert.True(Runner("Blue").GetComponent<BoxCollider2D>().enabled);
		Assert.True(Thrown().GetComponent<PolygonCollider2D>().enabled);
	}

	[Fact]
	public void TheSdkStartsOnTheFirstFrame() {
		// The first frame makes exactly these four calls, in this order.
		Assert.Equal(new[] {
			"com.umeng.analytics.game.UMGameAgent.init(currentActivity)",
			"com.umeng.analytics.game.UMGameAgent.startLevel(Game)",
			"com.umeng.analytics.game.UMGameAgent.onResume(currentActivity, YOUR_UMENG_APP_KEY, xiaomi)",
			"currentActivity.initShare(YOUR_UMENG_APP_KEY, 分享标题, 分享内容, http://www.studio.example, True, True, True)"
		}, AndroidJavaObject.calls);
	}

	[Fact]
	public void AppPauseAndResumeReachUmeng() {
		Type("pause", "resume");
		Assert.Equal("com.umeng.analytics.game.UMGameAgent.onPause(currentActivity)", AndroidJavaObject.calls[^2]);
		Assert.Equal("com.umeng.analytics.game.UMGameAgent.onResume(currentActivity, YOUR_UMENG_APP_KEY, xiaomi)", AndroidJavaObject.calls[^1]);
	}

	[Fact]
	public void TheGameSharesItsText() {
		Type("Share SH");
		Assert.Equal("currentActivity.openShare(快邀请好友一同来玩锤子吧！, 快邀请好友一同来玩锤子吧！)", AndroidJavaObject.calls.Last());
		Assert.Contains("快邀请好友一同来玩锤子吧！\n", output.ToString());
		Assert.Contains("UnityShareCallBackSuccess", output.ToString());
	}

	[Fact]
	public void TheDemoSharesAsksForFeedbackAndPays() {
		Type("gui Share");
		Assert.Equal("currentActivity.openShare(分享内容, 标题)", AndroidJavaObject.calls.Last());
		Type("gui Feedback");
		Assert.Equal("currentActivity.ShowFeedback()", AndroidJavaObject.calls.Last());
		Type("gui MMPay");
		Assert.Equal("currentActivity.purchases(YOUR_MM_PAY_CODE)", AndroidJavaObject.calls.Last());
		// Unpaid, billing answers PayFailed with unpaid; once paid is set, PaySuccess carries the
		// pay code.
		Assert.Contains("PayFailedunpaid", output.ToString());
		AndroidJavaObject.paid = true;
		Type("gui MMPay");
		Assert.Contains("PaySuccessYOUR_MM_PAY_CODE", output.ToString());
	}

	[Fact]
	public void SswCallsReachTheAndroidSide() {
		// Cleared so the first frame's calls don't mix in.
		AndroidJavaObject.calls.Clear();
		SSWPlatform.InitSSW("id", "secret");
		SSWPlatform.ReportScore("5");
		SSWPlatform.ShowRank();
		SSWPlatform.ShowRank(true);
		SSWPlatform.ShowRank(false, "week");
		Assert.Equal(new[] {
			"currentActivity.SSWInit(id, secret)",
			"currentActivity.SSWUpdateScore(5)",
			"currentActivity.SSWShowRank()",
			"currentActivity.SSWShowRank(True)",
			"currentActivity.SSWShowRank(False, week)"
		}, AndroidJavaObject.calls);
	}
}
