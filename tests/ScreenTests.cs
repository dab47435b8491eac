/*
 * Exercises UI scripts driven by timers and taps: the book panel's open and close frames, sound
 * and music settings, the achievement popup, reward box buttons, the blinking new mark, the back
 * button, background scaling, render sorting scripts and the analytics sample. Each test wires the
 * fields a script uses, then runs Host frames so Start and coroutines advance. It then checks
 * active flags, sprite names, render queues or recorded events. The timings asserted here fix the
 * intervals the scripts wait.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	[Fact]
	public void BookOpensThroughThreeFramesAndClosesBackToNormalTime()
	{
		// Btn and Panel are set here because Book() skips those two fields.
		var book = Book();
		book.Btn = Add<UIButton>("Close", null, false).gameObject;
		book.Panel = Go("Panel", null, false);
		Host.Run(0.1f);
		// Opening shows book1 within 0.06 s and book3 by 0.16 s; by 0.26 s book3 is hidden and
		// every panel part is shown.
		book.showBook();
		Host.Run(0.06f);
		Assert.True(book.book1.activeSelf);
		Host.Run(0.1f);
		Assert.True(book.book3.activeSelf && !book.book1.activeSelf);
		Host.Run(0.1f);
		Assert.False(book.book3.activeSelf);
		Assert.True(book.Top.activeSelf && book.Body.activeSelf && book.Buttom.activeSelf && book.Btn.activeSelf && book.Panel.activeSelf);
		// Closing restores normal time at once and hides the parts, then plays book4 and leaves
		// book4 to book6 hidden by 0.26 s.
		Time.timeScale = 0.00001f;
		Tap(book.Btn.GetComponent<UIButton>());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(book.Top.activeSelf || book.Body.activeSelf || book.Buttom.activeSelf || book.Panel.activeSelf);
		Host.Run(0.06f);
		Assert.True(book.book4.activeSelf);
		Host.Run(0.2f);
		Assert.False(book.book4.activeSelf || book.book5.activeSelf || book.book6.activeSelf);
	}

	[Fact]
	public void SoundAndMusicSettingsAreSavedAndMusicFollowsThem()
	{
		// Sound is off before Start, so its toggles load as off; music is on, looping the first
		// clip.
		DataManager.SetSound(false);
		var music = Add<PlayMusic>("music");
		music.gameObject.AddComponent<AudioSource>();
		music.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		var sound = Add<SetSound>("sound");
		sound.sound = new[] { Add<UIToggle>("On"), Add<UIToggle>("Off") };
		var bg = Add<SetBGMusic>("bg");
		bg.music = new[] { Add<UIToggle>("On"), Add<UIToggle>("Off") };
		bg.playMusic = music;
		Host.Run(0.1f);
		var audio = music.GetComponent<AudioSource>();
		Assert.True(sound.sound[1].value && !sound.sound[0].value);
		Assert.True(bg.music[0].value);
		Assert.True(audio.isPlaying && audio.loop);
		Assert.Same(music.clips[0], audio.clip);
		// Toggle taps save the setting through DataManager; the boss track is the second clip.
		Tap(sound.sound[0]);
		Assert.True(DataManager.GetSound());
		music.PlayBossMusic();
		Assert.Same(music.clips[1], audio.clip);
		// With music off, the success track does not start; turning music on resumes play, and the
		// success track is then the third clip.
		Tap(bg.music[1]);
		Assert.False(DataManager.GetBGMusic());
		Assert.False(audio.isPlaying);
		music.PlaySucessMusic();
		Assert.False(audio.isPlaying);
		Tap(bg.music[0]);
		Assert.True(audio.isPlaying && DataManager.GetBGMusic());
		music.PlaySucessMusic();
		Assert.Same(music.clips[2], audio.clip);
	}

	[Fact]
	public void AchievementPopupShowsGetThenScalesOutAndSpawnsGold()
	{
		// Gold serves as both the registered prefab and the popup's sprite; the object later found
		// by the Gold tag must be the clone.
		var gold = Go("Gold", null, true, "Gold");
		Host.AddPrefab("Gold", gold);
		var pop = Add<PopGetAchi>("pop");
		pop.goldSprite = gold;
		pop.BlackBG = Add<TweenAlpha>("black").gameObject;
		pop.BG = Go("BG", pop.gameObject, false);
		pop.getSprite = Go("get", pop.gameObject, false);
		pop.BtnGet = Add<UIButton>("BtnGet", pop.gameObject, false).gameObject;
		Host.Run(0.1f);
		// The dark fade is started by hand at 0.2 s; after it the background shows, with the get
		// sprite and button by 0.8 s.
		pop.BlackBG.GetComponent<TweenAlpha>().duration = 0.2f;
		pop.BlackBG.GetComponent<TweenAlpha>().PlayForward();
		Host.Run(0.3f);
		Assert.True(pop.BG.activeSelf);
		Assert.False(pop.BtnGet.activeSelf);
		Host.Run(0.5f);
		Assert.True(pop.getSprite.activeSelf && pop.BtnGet.activeSelf);
		// Taking the reward scales the background's x to 0 within 0.4 s, deactivates the popup and
		// spawns gold.
		Tap(pop.BtnGet.GetComponent<UIButton>());
		Host.Run(0.4f);
		Assert.Equal(0f, pop.BG.transform.localScale.x);
		Assert.False(pop.gameObject.activeSelf);
		Assert.Equal("Gold(Clone)", GameObject.FindGameObjectWithTag("Gold").name);
	}

	[Fact]
	public void RewardButtonsShowTheBoxesAndReplayTheTenBoxesFlight()
	{
		// One-box only shows its box; the ten-box tap also resets the box to x 0 and replays its
		// tween, done twice to show a finished tween restarts.
		var one = Add<BtnGoldOne>("one");
		one.onebox = Go("onebox", null, false);
		Tap(one);
		Assert.True(one.onebox.activeSelf);
		var ten = Add<BtnGoldTen>("ten");
		ten.tenbox = Go("tenbox", null, false);
		var box = Add<TweenPosition>("box", ten.tenbox);
		box.to = new Vector3(100, 50);
		box.duration = 0.2f;
		for (int i = 0; i < 2; i++)
		{
			Tap(ten);
			Assert.Equal(0f, box.transform.localPosition.x);
			Host.Run(0.3f);
			Assert.Equal(50f, box.transform.localPosition.y);
		}
	}

	[Fact]
	public void NewMarkBlinksEveryTenthOfASecond()
	{
		// Starts on NEW2 and swaps sprites every 0.1 s.
		var sprite = Add<UISprite>("New");
		sprite.gameObject.AddComponent<SelectLevelNew>();
		Host.Run(0.04f);
		Assert.Equal("NEW2", sprite.spriteName);
		Host.Run(0.1f);
		Assert.Equal("NEW1", sprite.spriteName);
		Host.Run(0.1f);
		Assert.Equal("NEW2", sprite.spriteName);
	}

	[Fact]
	public void BackButtonLoadsTheMainScene()
	{
		Tap(Add<BtnBack>("back"));
		Assert.Equal("MainS", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundScalesByTheScreensAspect()
	{
		// At 1920 by 1080 the x scale is 1.778 × 0.89, about 1.582.
		Screen.width = 1920;
		Screen.height = 1080;
		var bg = Add<BackGroundAdjust>("bg");
		Host.Run(0.02f);
		Assert.Equal(1920f / 1080f * 0.89f, bg.transform.localScale.x, 3);
	}

	[Fact]
	public void RenderOrderScriptsSetLayersOrdersAndQueues()
	{
		// The fx renderer gets layer ThirdPanelItem and its SortOrder, and the native renderer
		// takes layer and order from its fields.
		var fx = Add<ParticleRenderer>("fx");
		fx.gameObject.AddComponent<SetFxParLayer>().SortOrder = 3;
		var native = Add<SpriteRenderer>("native");
		var nl = native.gameObject.AddComponent<SetNativeLayer>();
		nl.LayerName = "Top";
		nl.order = 5;
		var par = Add<SetParLayer>("par");
		var child = Add<ParticleRenderer>("child", par.gameObject);
		var ps = Add<ParticleSystem>("ps");
		var psRenderer = ps.gameObject.AddComponent<ParticleRenderer>();
		ps.gameObject.AddComponent<SetParticleSortingLayer>();
		var sprite = Add<SpriteRenderer>("sprite");
		sprite.gameObject.AddComponent<SetSpriteRender>();
		Host.Run(0.04f);
		Assert.Equal("ThirdPanelItem", fx.sortingLayerName);
		Assert.Equal(3, fx.sortingOrder);
		Assert.Equal("Top", native.sortingLayerName);
		Assert.Equal(5, native.sortingOrder);
		// Queues: SetParLayer sets its children to 3004, the particle sorting script 1999, and the
		// sprite script 3999.
		Assert.Equal(3004, child.material.renderQueue);
		Assert.Equal(1999, psRenderer.material.renderQueue);
		Assert.Equal(3999, sprite.material.renderQueue);
	}

	[Fact]
	public void AnalyticsExampleStartsUmengAndSendsLevelEventsFromItsButtons()
	{
		Add<Example>("example");
		Host.Run(0.04f);
		// Clicks at these points hit the sample's start and finish buttons; the list must hold
		// exactly these three events in order.
		Host.Click(200, 150);
		Host.Run(0.02f);
		Host.Click(200, 350);
		Host.Run(0.04f);
		Assert.Equal(new[] { "Start app key App Store", "StartLevel your level name", "FinishLevel your level name" }, Umeng.GA.Events);
	}
}
