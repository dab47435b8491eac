/*
 * Covers the first run: the start screen taking device sound and loading a scene one second after
 * a tap, then hero creation with sex toggles and random names. Saving the hero makes the next
 * start go to the main scene. HeroScreen wires each field SpiritCtr uses and adds the two named
 * scale tweens it plays. The creation test's second half relies on PlayerPrefs saved in its first
 * half.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	static Loading StartScreen()
	{
		var loading = Add<Loading>("Loading");
		loading.gameObject.AddComponent<Collider>();
		loading.White = Add<SpriteRenderer>("White", loading.gameObject, false);
		return loading;
	}

	[Fact]
	public void StartScreenTakesDeviceSoundAndLoadsGuideOneSecondAfterTap()
	{
		// The bridge reports sound off, so after Start both sound and music are off.
		AndroidActivity.Sound = false;
		var loading = StartScreen();
		Host.Run(0.1f);
		Assert.False(DataManager.GetSound());
		Assert.False(DataManager.GetBGMusic());
		// A tap shows the white cover and disables the collider; Guide loads between 0.9 and 1.1 s
		// after it.
		Tap(loading);
		Assert.True(loading.White.gameObject.activeSelf);
		Assert.False(loading.GetComponent<Collider>().enabled);
		Host.Run(0.9f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Guide", Application.loadedLevelName);
	}

	static readonly string[] FemaleNames = { "爱丽莎", "托托莉.苏菲尔", "莉莉丝", "泰蕾莎", "克蕾雅", "圣女贞德", "瓦尔基里" };

	static SpiritCtr HeroScreen()
	{
		var s = Add<SpiritCtr>("Spirit");
		s.gameObject.AddComponent<Animator>();
		// Each named tween is a 0.1 s scale to 1.
		foreach (var name in new[] { "SpiritInScal", "SpiritInEvent" })
		{
			var e = s.gameObject.AddComponent<iTweenEvent>();
			e.tweenName = name;
			e.type = iTweenEvent.TweenType.ScaleTo;
			e.args = iTween.Hash("x", 1, "time", 0.1f);
		}
		s.heroboy = Go("heroboy", null, false);
		s.herogirl = Go("herogirl");
		s.upgread = Add<Animator>("upgread", null, false).gameObject;
		s.spiritPanel = Add<UIPanel>("panel");
		s.BtnYes = Add<UIButton>("BtnYes");
		s.RandName = Add<UIButton>("RandName");
		s.NameLab = Add<UILabel>("NameLab");
		s.sex = new[] { Add<UIToggle>("Male"), Add<UIToggle>("Female") };
		s.destroy_par = Add<ParticleRenderer>("par", null, false).gameObject;
		s.destroy_par.AddComponent<ParticleEmitter>();
		s.yesSprite = Go("yes", null, false);
		s.Light = Go("Light", null, false);
		s.whiteSprite = Go("white", null, false);
		s.yellowSprite = Go("yellow", null, false);
		s.BtnClickObj = Go("BtnClick");
		s.HandObj = Go("Hand");
		return s;
	}

	[Fact]
	public void HeroCreationSavesSexAndEscapedNameThenClosesAndNextStartGoesToMainS()
	{
		var s = HeroScreen();
		Host.Run(0.1f);
		// The first name comes from the female list; choosing male swaps the model and draws a
		// name outside it.
		Assert.Contains(s.NameLab.text, FemaleNames);
		Assert.Equal("ThirdPanel", s.destroy_par.GetComponent<ParticleRenderer>().sortingLayerName);
		Tap(s.sex[0]);
		Assert.True(s.heroboy.activeSelf);
		Assert.False(s.herogirl.activeSelf);
		Assert.DoesNotContain(s.NameLab.text, FemaleNames);
		Tap(s.sex[1]);
		Assert.True(s.herogirl.activeSelf);
		Assert.Contains(s.NameLab.text, FemaleNames);
		string name = s.NameLab.text;
		// Confirm saves sex 2 and the URL-escaped name. The light shows by 0.6 s, the white sprite
		// by 2.2 s with the yellow destroyed, and the particles are destroyed by 4.2 s.
		Tap(s.BtnYes);
		Assert.Equal(2, PlayerPrefs.GetInt("playersex"));
		Assert.Equal(WWW.EscapeURL(name), PlayerPrefs.GetString("playername"));
		Assert.False(s.BtnClickObj.activeSelf);
		Host.Run(0.6f);
		Assert.True(s.Light.activeSelf);
		Host.Run(1.6f);
		Assert.True(s.whiteSprite.activeSelf);
		Assert.True(s.yellowSprite == null);
		Host.Run(2f);
		Assert.True(s.destroy_par == null);

		// With the hero saved, a new start screen loads MainS instead of Guide.
		var loading = StartScreen();
		Host.Run(0.1f);
		Tap(loading);
		Host.Run(1.2f);
		Assert.Equal("MainS", Application.loadedLevelName);
	}

	[Fact]
	public void RandomNamesReachEveryNameOfTheSex()
	{
		var s = HeroScreen();
		Host.Run(0.1f);
		var seen = new HashSet<string>();
		// 300 draws reach all 7 female names, then 7 male names including the one checked.
		for (int i = 0; i < 300; i++) { Tap(s.RandName); seen.Add(s.NameLab.text); }
		Assert.Equal(FemaleNames.Length, seen.Count);
		Tap(s.sex[0]);
		seen.Clear();
		for (int i = 0; i < 300; i++) { Tap(s.RandName); seen.Add(s.NameLab.text); }
		Assert.Equal(7, seen.Count);
		Assert.Contains("克劳德", seen);
	}
}
