/*
 * Drives the level flow on a fresh scene: the fight button's fade into the guide battle or the
 * world, level buttons with their stars, new mark and built level data, the refill offer when
 * energy is zero, the select scene's fight button and the world map's energy display. Each helper
 * sets only the fields its script reads. Host.Run then advances frames so Start and tweens run
 * before any tap. Level data is checked by parsing DataManager.LevelData as JSON.
 */
using LitJson;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Both tweens get a 0.2 s duration, so one 0.3 s run plays a fade to its end; the white
	/// overlay and shark tint start inactive so the tests can see them switch on.
	/// </summary>
	static BtnFight FightButton()
	{
		var f = Add<BtnFight>("BtnFight");
		f.whiteSprite = Add<TweenAlpha>("white", null, false).gameObject;
		f.whiteSpriteIN = Add<TweenAlpha>("whiteIN").gameObject;
		f.sharkColor = Add<TweenColor>("shark", null, false).gameObject;
		f.sharkColor.AddComponent<UISprite>();
		f.ps = Add<ParticleSystem>("ps");
		foreach (var t in new UITweener[] { f.whiteSprite.GetComponent<TweenAlpha>(), f.sharkColor.GetComponent<TweenColor>() }) t.duration = 0.2f;
		return f;
	}

	/// <summary>
	/// With CompletGuide at 0 the button loads the guide battle and builds data with map1; at 1 it
	/// loads world1 and leaves LevelData null, as the constructor set it.
	/// </summary>
	[Theory]
	[InlineData(0, "GuideZhandou", "map1")]
	[InlineData(1, "world1", null)]
	public void FightButtonFadesThenGoesToGuideBattleOrWorld(int guideDone, string scene, string background)
	{
		PlayerPrefs.SetInt("CompletGuide", guideDone);
		var f = FightButton();
		// Lets Start run before the press arrives.
		Host.Run(0.1f);
		f.gameObject.SendMessage("OnPress", true);
		// Pressing sets emission to 100 and shows the shark tint, which is expected to be hidden
		// again after 0.3 s.
		Assert.Equal(100, f.ps.emissionRate);
		Assert.True(f.sharkColor.activeSelf);
		Host.Run(0.3f);
		Assert.False(f.sharkColor.activeSelf);
		Tap(f);
		// The finish event for level 0 is logged on tap, but the scene waits: after 0.3 s the
		// white fade is on and nothing is loaded, and after 0.2 s more the target scene is loaded.
		Assert.Contains("FinishLevel level-0", Umeng.GA.Events);
		Host.Run(0.3f);
		Assert.True(f.whiteSprite.activeSelf);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
		// A null LevelData maps to a null background, which matches the world1 case.
		Assert.Equal(background, DataManager.LevelData == null ? null : (string)JsonMapper.ToObject(DataManager.LevelData)["background"]);
	}

	/// <summary>
	/// The Star child holds star1 to star3 by name, as Star() expects; the black cover is a
	/// separate inactive object.
	/// </summary>
	static BtnSelectLevel LevelButton(int level)
	{
		var b = Add<BtnSelectLevel>("btn-level-" + level);
		b.gameObject.AddComponent<UIButton>();
		b.blackSprite = Go("black", null, false);
		var star = Go("Star", b.gameObject);
		for (int i = 1; i <= 3; i++) Go("star" + i, star);
		return b;
	}

	/// <summary>
	/// Registers the New prefab cloned under the newest level button, and a book tagged Book that
	/// shows the refill offer.
	/// </summary>
	static BookCtr LevelScene()
	{
		Host.AddPrefab("Prefabs/New", Go("New"));
		return Book("Book");
	}

	static bool Star(BtnSelectLevel b, int i) { return b.transform.FindChild("Star").FindChild("star" + i).gameObject.activeSelf; }

	[Fact]
	public void LevelButtonShowsStarsAndNewMarkThenBuildsThatLevelsData()
	{
		// MaxLevel 2 makes level 2 the newest open level and level 3 locked; StarNum1 gives level
		// 1 two of three stars.
		PlayerPrefs.SetInt("MaxLevel", 2);
		PlayerPrefs.SetInt("StarNum1", 2);
		LevelScene();
		var played = LevelButton(1);
		var newest = LevelButton(2);
		var locked = LevelButton(3);
		Host.Run(0.1f);
		Assert.True(Star(played, 1) && Star(played, 2) && !Star(played, 3));
		Assert.Null(played.transform.FindChild("New(Clone)"));
		// Only the newest level gets the New mark, placed 90 units below the button.
		Assert.Equal(-90, newest.transform.FindChild("New(Clone)").localPosition.y);
		Assert.False(locked.gameObject.activeSelf);
		// Tapping marks HasPlay2, darkens and disables the button, and builds data with map1, a
		// goblin with 220 health as monster1, and 11 fields in monster0.
		Tap(newest);
		Assert.Equal(1, PlayerPrefs.GetInt("HasPlay2"));
		Assert.True(newest.blackSprite.activeSelf);
		Assert.False(newest.GetComponent<UIButton>().enabled);
		var data = JsonMapper.ToObject(DataManager.LevelData);
		Assert.Equal("map1", (string)data["background"]);
		Assert.Equal("goblin", (string)data["monster"]["monster1"]["name"]);
		Assert.Equal(220, (int)data["monster"]["monster1"]["health"]);
		Assert.Equal(11, data["monster"]["monster0"].Count);
	}

	[Theory]
	[InlineData(60, "水晶图标", " 补满体力,消耗:      50")]
	[InlineData(49, "钱图标", " 补满体力,消耗:      5")]
	public void WithoutEnergyLevelButtonsOfferARefillPricedByDiamonds(int diamonds, string icon, string text)
	{
		// Zero energy makes the level tap a refusal: HasPlay1 stays 0, no data is built, and the
		// book shows the refill offer. With 60 diamonds the offer uses the first icon and price
		// 50; with 49 it uses the second icon and price 5.
		PlayerPrefs.SetInt("EneryNum", 0);
		Diamonds(diamonds);
		var book = LevelScene();
		var level = LevelButton(1);
		var fight = Add<SelectSceneBtnFight>("fight");
		Host.Run(0.1f);
		Tap(level);
		Assert.Equal(0, PlayerPrefs.GetInt("HasPlay1"));
		Assert.Null(DataManager.LevelData);
		Assert.Equal(icon, BookIcon(book).spriteName);
		Assert.Equal(text, BookText(book).text);
		// Clearing the text proves the fight button writes the offer again.
		BookText(book).text = "";
		Tap(fight);
		Assert.Equal(text, BookText(book).text);
		Host.Run(0.3f);
		Assert.True(book.Body.activeSelf);
	}

	[Fact]
	public void SelectSceneFightBuildsDataOfTheHighestLevel()
	{
		// With MaxLevel 3 the fight button picks level index 2 and builds its data with map2.
		PlayerPrefs.SetInt("MaxLevel", 3);
		LevelScene();
		var fight = Add<SelectSceneBtnFight>("fight");
		fight.gameObject.AddComponent<UIButton>();
		fight.blackSprite = Go("black", null, false);
		Host.Run(0.1f);
		Tap(fight);
		Assert.Equal(2, DataManager.LevelName);
		Assert.Equal("map2", (string)JsonMapper.ToObject(DataManager.LevelData)["background"]);
		Assert.True(fight.blackSprite.activeSelf);
	}

	static SelectWorldCtr WorldMap(BookCtr book)
	{
		var w = Add<SelectWorldCtr>("world");
		w.enerylab = Add<UILabel>("enery");
		w.eneryBook = book;
		// The world map's refill icon is the same sprite the book holds.
		w.BuyEnergyIcon = BookIcon(book);
		w.AddEnery = Add<UIButton>("AddEnery");
		w.slider = Add<UISlider>("slider");
		w.parent = Go("parent");
		return w;
	}

	[Fact]
	public void WorldMapShowsEnergyAndOffersRefillOnlyAtZero()
	{
		TellLabelPrefab();
		// LevelName is 14 before Start; energy 7 shows as 7/20 with the slider at 0.1.
		DataManager.LevelName = 14;
		PlayerPrefs.SetInt("EneryNum", 7);
		var book = Book("Book");
		var w = WorldMap(book);
		Host.Run(0.1f);
		Assert.Equal("7/20", w.enerylab.text);
		Assert.Equal(0.1f, w.slider.value, 4);
		// Above zero energy, the add button spawns a TellLabel clone under parent, 400 units down,
		// instead of an offer.
		Tap(w.AddEnery);
		Assert.Equal("不需要购买体力", Told(w.parent));
		Assert.Equal(-400, w.parent.transform.FindChild("TellLabel(Clone)").localPosition.y);
		// At zero energy with 50 diamonds, the offer uses the first icon and price 50, and the
		// book's top opens within 0.3 s.
		PlayerPrefs.SetInt("EneryNum", 0);
		Diamonds(50);
		Tap(w.AddEnery);
		Assert.Equal("水晶图标", w.BuyEnergyIcon.spriteName);
		Assert.Equal(" 补满体力,消耗:      50", BookText(book).text);
		Host.Run(0.3f);
		Assert.True(book.Top.activeSelf);
	}
}
