/*
 * Drives whole-app behaviour through the Scene base: scene loads from the splash and bootstrapper,
 * stars and world unlocks saved on victory, muting and unmuting sound, banner and interstitial ad
 * calls, pooled effect recycling, sorting layers, the pointer follower and the tween demo. Each
 * test builds objects with Add, advances time with Run or Engine.Frame, then checks loaded level
 * names, PlayerPrefs, MasterAudio.playing or lines counted in the captured console log.
 */
using System.Collections.Generic;
using PathologicalGames;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//	screens, level ends, sound, ads, effects and the demos
public class AppTests : Scene {
	[Fact]
	public void SplashHidesTheBarAndLoadsTheMenuKeepingTheKeptObjects() {
		new Level("1 2", "#");
		Add<Splash>(new GameObject("Splash"));
		// After 0.1 s only Level1 has loaded. The Menu load is expected one frame later, so the
		// second assert needs the extra Engine.Frame.
		Run(0.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("navigation bar hidden", log.ToString());
		// Once the menu loads, no GameManager is left, while the audio and ad managers are still
		// present.
		Assert.Empty(Object.FindObjectsOfType<GameManager>());
		Assert.NotEmpty(Object.FindObjectsOfType<AudioManager>());
		Assert.NotEmpty(Object.FindObjectsOfType<Admanager>());
	}

	[Fact]
	public void TheBootstrapperShowsItsTextAndItsButtonLoadsLevelOne() {
		Add<MA_Bootstrapper>(new GameObject("Bootstrapper"));
		Engine.Frame();
		Assert.Contains("This is the Bootstrapper Scene", log.ToString());
		// The expected level load shows that a held pointer at 120, 200 lands on the
		// bootstrapper's button.
		Input.mousePosition = new Vector3(120, 200, 0);
		Input.mouseHeld = true;
		Engine.Frame();
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void VictorySavesTheStarsAndGameOverStopsThePlayerEachOfferingAnInterstitial() {
		// From 19 stored stars, a three-star finish of level 1 gives a total of 22 and sets World1
		// but not World2.
		PlayerPrefs.SetInt("TotalStar", 19);
		new Level("1 2", "#P.G#").Play('r');
		Assert.Equal(3, Common.GetLevelStar(1));
		Assert.Equal(22, Common.GetToTalStars());
		Assert.Equal(1, PlayerPrefs.GetInt("World1", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("World2", 0));
		Run(0.1f);
		Level level = new Level("2 0", "#P.~#");
		level.Play('r');
		level.Play('l');
		Assert.Equal(MovingController.STATE.DEATH, PlayerController.instance.state);
		Assert.Equal(1, Count("Game over"));
		// Victory and game over each ask for an interstitial, but only one is shown, which matches
		// the every-second-call rule checked below.
		Assert.Equal(1, Count("InterstitialAd shown"));
	}

	[Fact]
	public void TheSoundButtonTurnsSoundOffAndOn() {
		UISprite sprite = Add<UISprite>(new GameObject("button"));
		ButtonSound button = Add<ButtonSound>(sprite.gameObject);
		button.spr = sprite;
		Engine.Frame();
		// The first click writes Sound 0 and the "Sound1" sprite, after which neither PlaySound
		// nor PlayBG reaches MasterAudio.
		button.OnSoundClick();
		Assert.Equal("Sound1", sprite.spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		AudioManager.instance.PlaySound("coin");
		AudioManager.instance.PlayBG("bg");
		Assert.Empty(MasterAudio.playing);
		// The second click restores the "Sound" sprite, sets BG to 1 and has "bg_game" playing.
		button.OnSoundClick();
		Assert.Equal("Sound", sprite.spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("BG", 0));
		Assert.Contains("bg_game", MasterAudio.playing);
		AudioManager.instance.StopSound("bg_game");
		Assert.Empty(MasterAudio.playing);
	}

	[Fact]
	public void AdsLoadShowHideAndOfferTheInterstitialEverySecondCall() {
		Admanager ads = Add<Admanager>(new GameObject("ads"));
		Run(0.1f);
		Assert.Equal(1, Count("BannerView shown"));
		ads.HideBanner();
		ads.ShowBanner();
		// Hide, show and stop give a hidden line, a second shown line and a destroyed line.
		ads.StopBanner();
		Assert.Contains("BannerView hidden", log.ToString());
		Assert.Equal(2, Count("BannerView shown"));
		Assert.Contains("BannerView destroyed", log.ToString());
		// The first request shows nothing and the second shows one. After it closes, another is
		// loaded, so two loaded lines appear in all.
		ads.ShowInterstitial();
		Assert.Equal(0, Count("InterstitialAd shown"));
		ads.ShowInterstitial();
		Run(0.1f);
		Assert.Equal(1, Count("InterstitialAd shown"));
		Assert.Equal(1, Count("InterstitialAd closed"));
		Assert.Equal(2, Count("InterstitialAd loaded"));
		// Admob's static ShowInstertial follows the same rule: two calls add one shown
		// interstitial.
		Add<Admob>(new GameObject("admob"));
		Run(0.1f);
		Admob.ShowInstertial();
		Admob.ShowInstertial();
		Assert.Equal(2, Count("InterstitialAd shown"));
	}

	[Fact]
	public void PooledEffectsGoBackToThePoolAfterTheirTime() {
		new Level("1 2", "#");
		Transform effect = PoolManager.Pools["Game"].Spawn("CoinPickup");
		// Spawning and despawning once leaves the effect inactive in the pool, so later spawns
		// hand back the same Transform.
		PoolManager.Pools["Game"].Despawn(effect);
		Add<AutoRecycle>(effect.gameObject).time = 1;
		// With time 1, in each of two rounds the effect is still active at 0.9 s and inactive by
		// 1.1 s.
		for (int i = 0; i < 2; i++) {
			Assert.Same(effect, PoolManager.Pools["Game"].Spawn("CoinPickup"));
			Run(0.9f);
			Assert.True(effect.gameObject.activeInHierarchy);
			Run(0.2f);
			Assert.False(effect.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void ARendererIsDrawnOnTheEffectLayer() {
		GameObject g = new GameObject("effect");
		// The Renderer is wired into the render field before the first frame runs.
		Add<ChangerRendererOrder>(g).render = Add<Renderer>(g);
		Engine.Frame();
		Assert.Equal("Effect", g.GetComponent<Renderer>().sortingLayerName);
	}

	[Fact]
	public void TheMouseFollowerFollowsThePointerWhileHeld() {
		MouseFollower follower = Add<MouseFollower>(new GameObject("follower"));
		TrailRenderer_Base trail = Add<TrailRenderer_Base>(follower.gameObject);
		follower.Trails = new List<TrailRenderer_Base> { trail };
		// The pointer at 250, 100 is expected at world 2.5, 1, that is, one unit per 100 pixels.
		Input.mousePosition = new Vector3(250, 100, 0);
		Input.mouseHeld = true;
		Engine.Frame();
		Assert.Equal(2.5f, follower.transform.position.x);
		Assert.Equal(1, follower.transform.position.y);
		Assert.True(trail.Emit);
		Input.mouseHeld = false;
		Engine.Frame();
		Assert.False(trail.Emit);
	}

	[Fact]
	public void TheLeanTweenDemoMovesRecoloursRotatesAndScalesItsButton() {
		GameObject button = new GameObject("button");
		RectTransform rect = Add<RectTransform>(button);
		Image image = Add<Image>(button);
		Add<UIExampleCS>(new GameObject("demo")).button = rect;
		// By 3.1 s the move, colour and rotation have finished. Two more seconds finish the
		// scaling and bring the rotation back to 0.
		Run(3.1f);
		Assert.Equal(new Vector2(200, -100), rect.anchoredPosition);
		Assert.Equal(Color.green, image.color);
		Assert.Equal(90, rect.localEulerAngles.z);
		Run(2);
		Assert.Equal(new Vector3(2, 2, 2), rect.localScale);
		Assert.Equal(0, rect.localEulerAngles.z);
	}
}
