/*
 * Drives the game through Play's typed commands, as Program does, and checks the scene, the
 * statics and the saved preferences after each scenario. NewRun puts back the statics a new
 * process starts with and rebuilds the scene. Fresh also wipes the preferences. Playing also marks
 * help as skipped and starts play. Each command in Run ends with a frame, and the helpers look
 * objects up through GameObject.Find, so a hidden or destroyed object reads as not shown.
 * Scenarios share the statics and one in-memory PlayerPrefs store, which is why they must not run
 * in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// A new run of the program: its statics as a new process has them, then the scene.
	static void NewRun()
	{
		GameControll.life = 3;
		GameControll.ismove = false;
		PlayCollider.feidaonumber = PlayCollider.shizijianumber = PlayCollider.futounumber = PlayCollider.chuizinumber = 1;
		Application.quitting = false;
		// Objects kept by DontDestroyOnLoad, such as the background music controller, survive the
		// rebuild and carry over from one scenario to the next.
		Play.Build();
	}

	static void Fresh()
	{
		// No scenario calls UseFile, so the preferences stay in memory and no file is written.
		PlayerPrefs.DeleteAll();
		NewRun();
	}

	// Started, with the help panel skipped.
	static void Playing()
	{
		PlayerPrefs.DeleteAll();
		// With help marked as skipped, Startbutton goes straight into play, and the wait gives the
		// start transition 30 frames.
		PlayerPrefs.SetInt("13797_tishi", 1);
		NewRun();
		Run("Startbutton", "wait 0.6");
	}

	static void Run(params string[] lines)
	{
		foreach (var line in lines) Play.Command(line);
	}
	static GameObject Go(string name) => GameObject.Find(name);
	static bool Shown(string name) => Go(name) != null;
	static Vector3 At(string name) => Go(name).transform.position;
	static string Text(string name) => Go(name).GetComponent<tk2dTextMesh>().text;
	/// <summary>
	/// Copies made by Thing or by Instantiate both end in "(Clone)", which is how they are told
	/// apart from the built scene.
	/// </summary>
	static int InPlay(Func<GameObject, bool> which) => Engine.Objects.Count(g => g.name.EndsWith("(Clone)") && which(g));
	static int InPlay(string tag) => InPlay(g => g.tag == tag);
	static Rigidbody Hero => Go("player").GetComponent<Rigidbody>();
	/// <summary>
	/// Throws if the effects source has played nothing yet.
	/// </summary>
	static string LastSound => EffectMusicController.Instance.GetComponent<AudioSource>().lastPlayed.name;

	[Fact]
	public void StartBackgroundsCrossFade()
	{
		Fresh();
		var bg2 = Go("Startbg2").GetComponent<tk2dSprite>();
		var bg3 = Go("Startbg3").GetComponent<tk2dSprite>();
		// Startbg2 fades during the first half second while Startbg3 stays at alpha 0. Startbg3
		// starts to show by 1.5 s.
		float first = bg2.color.a;
		Run("wait 0.5");
		Assert.True(bg2.color.a < first);
		Assert.Equal(0, bg3.color.a);
		Run("wait 1");
		Assert.True(bg3.color.a > 0);
	}

	[Fact]
	public void StartShowsHelpThenPlay()
	{
		Fresh();
		Run("Startbutton");
		Assert.False(Shown("Startbutton"));
		Run("wait 1");
		// After a second the help panel has slid into view and time is stopped. jixu2 resumes at
		// time scale 1 and sends Help2 back to y 12.
		Assert.Equal(0.1765f, At("Help2").y);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("jumpbutton"));
		Run("jixu2", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("jumpbutton") && Shown("pause") && Shown("SoundOff"));
		Assert.Equal(12, At("Help2").y);
	}

	[Fact]
	public void SkipHelpIsSavedAndUsed()
	{
		Fresh();
		Run("butishi");
		Assert.Equal(1, PlayerPrefs.GetInt("13797_tishi"));
		// Besides saving the flag, butishi sets its picture's red channel to 0.
		Assert.Equal(0, Go("butishipic").GetComponent<tk2dSlicedSprite>().color.r);
		NewRun();
		Run("Startbutton", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("jumpbutton"));
		// With the flag saved, Help2 stays off screen at x 14 and play starts at once. A second
		// press sets the flag back to 0.
		Assert.Equal(14, At("Help2").x);
		Run("butishi");
		Assert.Equal(0, PlayerPrefs.GetInt("13797_tishi"));
	}

	[Fact]
	public void HelpPanelAndBack()
	{
		Fresh();
		Run("Helpbutton");
		Assert.Equal(0, At("HelpBG").x);
		Assert.True(Shown("fanhui"));
		Run("fanhui");
		Assert.Equal(14, At("HelpBG").x);
		Assert.False(Shown("fanhui"));
	}

	[Fact]
	public void SoundIsSavedForTheNextRun()
	{
		Playing();
		// Note the inverted names: pressing SoundOff sets the listener volume to 1 and saves 1
		// under the stat key. Each new run reads that key back.
		Assert.Equal(0, AudioListener.volume);
		Run("SoundOff");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Shown("Soundon") && !Shown("SoundOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("13797_stat"));
		NewRun();
		Assert.Equal(1, AudioListener.volume);
		Run("Startbutton", "wait 0.6", "Soundon");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff") && !Shown("Soundon"));
		NewRun();
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PauseAndContinueOnlyInPlay()
	{
		Fresh();
		// Before the game starts, pause shows nothing.
		Run("pause");
		Assert.False(Shown("Continuebutton"));
		Playing();
		Run("pause", "wait 0.6");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Continuebutton") && !Shown("jumpbutton") && !Shown("pause"));
		// Compared to three decimals.
		Assert.Equal(0.1765, At("Help2").y, 0.001);
		Run("Continuebutton");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("jumpbutton") && Shown("pause") && !Shown("Continuebutton"));
	}

	[Fact]
	public void SpawningRunsOnScaledTime()
	{
		Playing();
		Run("wait 2.1");
		Assert.Equal(1, InPlay(g => g.name == "guaiwucreat(Clone)"));
		// While paused the time scale is 0, so deltaTime is 0 and Engine.clock stands still. No
		// WaitForSeconds comes due, so six paused seconds spawn nothing.
		Run("pause", "wait 6", "Continuebutton");
		Assert.Equal(1, InPlay(g => g.name == "guaiwucreat(Clone)"));
		Run("wait 3");
		Assert.Equal(1, InPlay(g => g.name.StartsWith("Enemy")));
		Run("wait 2.1");
		Assert.Equal(2, InPlay(g => g.name.StartsWith("Enemy")));
		Assert.Equal(0, InPlay(g => g.tag == "wolf" || g.tag == "youling"));

		// Above 100 points the wolves and souls come every 4 s once the 8 s wait under way ends: at
		// 8, 12 and 16, by when the one from 8 has gone past x -8.9.
		Score.gamescore = 101;
		Run("wait 8.9");
		Assert.Equal(2, InPlay(g => g.tag == "wolf" || g.tag == "youling"));
	}

	[Fact]
	public void EnemiesMoveLeftAndGo()
	{
		Playing();
		// Instantiate is called directly, so no extra frame runs before the wait.
		var enemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Enemy1"), new Vector3(0, 0, -2), Quaternion.identity);
		var wolf = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Wolf"), new Vector3(0, 0, -2), Quaternion.identity);
		Run("wait 1");
		// In one second the enemy covers about 2.5 units and the wolf about 3.5, checked to one
		// decimal.
		Assert.Equal(-2.5f, enemy.transform.position.x, 1);
		Assert.Equal(-3.5f, wolf.transform.position.x, 1);
		// Just inside -8.9: a tenth of a second carries the enemy past the edge and it is gone.
		// The wolf, still mid-screen, stays.
		enemy.transform.position = new Vector3(-8.85f, 0, -2);
		Run("wait 0.1");
		Assert.True(enemy == null && wolf != null);
		// With no lives left, the wolf is removed within a frame or so.
		GameControll.life = 0;
		Run("wait 0.1");
		Assert.True(wolf == null);

		Playing();
		// Landing on a wolf from above bounces the hero to an upward speed of 10.
		Run("touch wolf above");
		Assert.Equal(10, Hero.velocity.y);
	}

	[Fact]
	public void WeaponButtonsThrowAndSpendStock()
	{
		Playing();
		foreach (var (button, prefab) in new[] { ("feidaobutton", "Knife"), ("shizijiabutton", "shizijia"), ("chuizibutton", "chuizi"), ("futouobutton", "futou") })
		{
			// Each stock starts at 1 (NewRun). The first press throws one copy and plays "sheji".
			// The second press, with nothing left, throws no second copy, so every count reads 0
			// at the end.
			Run(button);
			Assert.Equal(1, InPlay(g => g.name == prefab + "(Clone)"));
			Assert.Equal("sheji", LastSound);
			Run(button);
			Assert.Equal(1, InPlay(g => g.name == prefab + "(Clone)"));
		}
		Assert.Equal("0 0 0 0", string.Join(" ", Text("feidaocount"), Text("shizijiacount"), Text("chuizicount"), Text("futoucount")));
	}

	[Fact]
	public void ThrownWeaponKillsOnlyItsMonster()
	{
		// Each weapon is paired with the monster it kills (20 points) and one it does not harm.
		foreach (var (button, monster, other) in new[] { ("feidaobutton", "youling", "wolf"), ("shizijiabutton", "wolf", "shixianggui"),
			("chuizibutton", "guihuaxiang", "youling"), ("futouobutton", "shixianggui", "guihuaxiang") })
		{
			Playing();
			Run(button, "wait 0.2", "hit " + monster);
			Assert.Equal(20, Score.gamescore);
			Assert.Equal(0, InPlay(monster));
			// After a kill, the weapon is gone within 0.4 s.
			Run("wait 0.4");
			Assert.Equal(0, InPlay(g => g.GetComponent<xuanzhuan>() != null));
			// Restores the stock so the same weapon can be thrown again.
			PlayCollider.feidaonumber = PlayCollider.shizijianumber = PlayCollider.futounumber = PlayCollider.chuizinumber = 1;
			Run(button, "hit " + other);
			Assert.Equal(1, InPlay(other));
			Assert.Equal(0, InPlay(g => g.GetComponent<xuanzhuan>() != null));
		}
		// Spinning, as the example's weapons do, it still flies straight right and goes past x 6.5.
		Playing();
		Run("feidaobutton");
		Assert.True(At("Knife(Clone)").x > -2.11f);
		// Within 1.5 s the knife has left play.
		Run("wait 1.5");
		Assert.Equal(0, InPlay("feidaoF"));
	}

	[Fact]
	public void JumpLandAndPlatforms()
	{
		Playing();
		Run("jumpbutton");
		// A jump gives an upward speed of 8, and pressing again in the air changes nothing. After
		// touching wood, the next jump gives 16. All checked to three decimals.
		Assert.Equal(8, Hero.velocity.y, 3);
		Run("jumpbutton");
		Assert.Equal(8, Hero.velocity.y, 3);
		Run("touch wood", "jumpbutton");
		Assert.Equal(16, Hero.velocity.y, 3);

		var hero = Go("player").transform;
		// From y -1, wood sets the hero to y 0 and a window to -0.2. At ground height, y -2.9, a
		// window leaves the hero where it is.
		hero.position = new Vector3(-2, -1, -2);
		Run("touch wood");
		Assert.Equal(0, hero.position.y, 3);
		hero.position = new Vector3(-2, -1, -2);
		Run("touch window");
		Assert.Equal(-0.2f, hero.position.y, 3);
		hero.position = new Vector3(-2, -2.9f, -2);
		Run("touch window");
		Assert.Equal(-2.9f, hero.position.y, 3);

		float x = hero.position.x;
		Run("wait 0.2");
		Assert.True(hero.position.x > x);
		// From x -6, a single frame brings the hero to about -5.
		hero.position = new Vector3(-6, -2.9f, -2);
		Run("wait 0.02");
		Assert.Equal(-5, hero.position.x, 1);
	}

	[Fact]
	public void ContactsScoreStockAndLives()
	{
		Playing();
		// Four pickups give 5 points each, 20 in all. Each adds to its own stock: 4 starting + 4 =
		// 8.
		Run("touch chuzi", "touch zhanfu", "touch shizijia", "touch feidao");
		Assert.Equal(20, Score.gamescore);
		Assert.Equal(8, PlayCollider.chuizinumber + PlayCollider.futounumber + PlayCollider.shizijianumber + PlayCollider.feidaonumber);
		PlayCollider.chuizinumber = 5;
		// With 5 hammers, a further hammer pickup leaves the count at 5, yet the two touches still
		// add 15 points.
		Run("touch chuzi", "touch fate");
		Assert.Equal(5, PlayCollider.chuizinumber);
		Assert.Equal(3, GameControll.life);
		Assert.Equal(35, Score.gamescore);

		// Landing on a monster keeps every life, adds 10 points and bounces the hero at 10.
		// Touching a soul from the side costs a life and still scores 10.
		Run("touch shixianggui above");
		Assert.Equal((3, 45, 10f), (GameControll.life, Score.gamescore, Hero.velocity.y));
		Assert.Equal("shixiangguiM", LastSound);
		Run("touch youling");
		Assert.Equal((2, 55), (GameControll.life, Score.gamescore));
		Run("touch fate", "touch guihuaxiang");
		Assert.Equal((2, 75), (GameControll.life, Score.gamescore));
		Assert.Equal("guihuaixiangM", LastSound);
	}

	[Fact]
	public void ScoreTextsAndBestSurvive()
	{
		Playing();
		Run("touch fate", "touch chuzi");
		// After 15 points, all four texts show the new score, the best and 3 lives.
		Assert.Equal("15 15 3 15", string.Join(" ", Text("Score"), Text("lastscore"), Text("lifetext"), Text("best")));
		NewRun();
		// A new run starts the score at 0 but shows the best, 15, which is kept in the saved
		// preferences.
		Run("wait 0.1");
		Assert.Equal("0 15", Text("Score") + " " + Text("best"));
		Assert.Equal(15, PlayerPrefs.GetInt("13797_highest"));
	}

	[Fact]
	public void GameOverAndRestart()
	{
		Playing();
		// Three wolf touches spend all three lives, and the end panel slides in within a second.
		Run("wait 2.1", "touch wolf", "touch wolf", "touch wolf", "wait 1");
		Assert.Equal(0, At("EndBG").y);
		Assert.True(Shown("fankui") && Shown("Share"));
		// After game over nothing is in play, and nothing spawns in the next ten seconds.
		Assert.Equal(0, InPlay(g => true));
		Run("wait 10");
		Assert.Equal(0, InPlay(g => true));

		// The player is moved away first, to check that ReStart puts it back at y -2.9.
		Go("player").transform.position = new Vector3(0, 0, -2);
		PlayCollider.feidaonumber = 5;
		Run("ReStart", "wait 1");
		Assert.Equal((3, 0, 1), (GameControll.life, Score.gamescore, PlayCollider.feidaonumber));
		Assert.Equal(12, At("EndBG").y);
		Assert.False(Shown("fankui") || Shown("Share"));
		// A restart spawns Enemy3 first, and a second enemy within five seconds.
		Assert.Equal(1, InPlay(g => g.name == "Enemy3(Clone)"));
		Assert.Equal(-2.9f, At("player").y);
		Run("wait 5");
		Assert.Equal(2, InPlay(g => g.name.StartsWith("Enemy")));
	}

	[Fact]
	public void FeedbackAndShare()
	{
		Playing();
		Run("touch wolf", "touch wolf", "touch wolf");
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { Run("fankui", "Share"); }
		finally { Console.SetOut(console); }
		// The feedback and share calls each write one line to the console.
		Assert.Equal("feedback\nshare: 百鬼夜行之时，我们一起除灵卫道！\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void BackKeyQuitsOnAndroid()
	{
		Fresh();
		// The back key quits only while the platform is Android.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Run("back");
		Assert.False(Application.quitting);
		Application.platform = RuntimePlatform.Android;
		Run("back");
		Assert.True(Application.quitting);
	}

	/// <summary>
	/// In order: music, effects, review; Saved joins them with spaces.
	/// </summary>
	static readonly string[] Keys = { "13797_Game_BGMusicState", "13797_Game_SoundEffectState", "13797_Game_ReviewState" };
	/// <summary>
	/// Clears PlayerPrefsController's private static, so the next Instance reads the saved values
	/// afresh.
	/// </summary>
	static void ForgetSettings() => typeof(PlayerPrefsController).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	static string Saved => string.Join(" ", Keys.Select(PlayerPrefs.GetInt));

	[Fact]
	public void SettingsToggleSaveAndSetVolumes()
	{
		Fresh();
		ForgetSettings();
		var prefs = PlayerPrefsController.Instance;
		// With nothing saved, music and effects default to on (1) and review to 0.
		Assert.Equal("1 1 0", Saved);
		var music = BackgroundMusicController.Instance.GetComponent<AudioSource>();
		var effects = EffectMusicController.Instance.GetComponent<AudioSource>();
		prefs.ChangeBgMusicState();
		prefs.ChangeSoundEffectState();
		// Each toggle flips its state, saves it, and sets the matching volume: 0 when off, 0.5
		// when on.
		Assert.Equal((0f, 0f, "0 0 0"), (music.volume, effects.volume, Saved));
		prefs.ChangeBgMusicState();
		prefs.ChangeSoundEffectState();
		Assert.Equal((0.5f, 0.5f, "1 1 0"), (music.volume, effects.volume, Saved));
		prefs.ChangeReviewState();
		prefs.ChangeReviewState();
		Assert.Equal("1 1 1", Saved);

		// A later first use reads what was saved.
		prefs.ChangeBgMusicState();
		ForgetSettings();
		Assert.Equal((AudioState.turnOff, ReviewState.On), (PlayerPrefsController.Instance.bgMusicState, PlayerPrefsController.Instance.reviewState));
	}

	[Fact]
	public void EffectsOneInstanceAtTheCamera()
	{
		Fresh();
		var effects = EffectMusicController.Instance;
		// Rebuilding the scene keeps the same effects instance.
		Play.Build();
		Assert.Same(effects, EffectMusicController.Instance);
		// A second controller destroys itself on waking. After the frame removes it, it compares
		// equal to null.
		var copy = new GameObject("copy").AddComponent<EffectMusicController>();
		Engine.Frame(0.02f);
		Assert.True(copy == null);

		var source = effects.GetComponent<AudioSource>();
		effects.Play(new AudioClip("hit"));
		// The effects controller sits at the camera's z, -10.
		Assert.Equal(("hit", -10f), (source.lastPlayed.name, effects.transform.position.z));
		effects.PlayButtonAudio();
		Assert.Equal("button_click", source.lastPlayed.name);
		effects.Stop();
		Assert.False(source.isPlaying);
		float volume = source.volume;
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		// Toggling flips the volume between 0.5 and 0, so 0.5 - volume is the new value either
		// way.
		Assert.Equal(0.5f - volume, source.volume);

		// The scene's own controllers, read by another script before they wake, keep the role.
		UnityEngine.Object.Destroy(effects.gameObject);
		UnityEngine.Object.Destroy(BackgroundMusicController.Instance.gameObject);
		Engine.Frame(0.02f);
		var scene = new GameObject("AudioController");
		// The object starts inactive, so on SetActive(true) ReadsAudio wakes first and asks for
		// both Instances. activeSelf is already true by then, so FindObjectOfType finds this
		// object's own controllers. When they wake next, instance == this and they keep the role.
		scene.SetActive(false);
		scene.AddComponent<ReadsAudio>();
		var own = scene.AddComponent<EffectMusicController>();
		var music = scene.AddComponent<BackgroundMusicController>();
		scene.SetActive(true);
		// Both controllers survive the scene load and stay the Instances.
		Play.Build();
		Assert.Same(own, EffectMusicController.Instance);
		Assert.Same(music, BackgroundMusicController.Instance);
		own.PlayButtonAudio();
		Assert.Equal("button_click", own.GetComponent<AudioSource>().lastPlayed.name);
	}

	class ReadsAudio : MonoBehaviour
	{
		/// <summary>
		/// Asks for both Instances before either controller's Awake has run.
		/// </summary>
		void Awake() => _ = (EffectMusicController.Instance, BackgroundMusicController.Instance);
	}
}
