/*
 * Covers the edge cases the rules depend on: direction changes ignored while moving or dead,
 * arrows and corners, movers stopping where they meet, a carpet over water, a level ending just
 * once, star totals that are never lowered, ad calls made before loading, and the tween demo with
 * no button.
 */
using UnityEngine;
using Xunit;

//	the rules, branches and error paths that the game rests on
public class RuleTests : Scene {

	[Fact]
	public void ANewDirectionIsIgnoredWhileMovingOrDead() {
		Level level = new Level("1 2", "#P...#");
		// Holding the key for 0.06 s starts the slide right, so the later down move is ignored and
		// the player reaches x 4.
		Input.keyDown = KeyCode.RightArrow;
		Run(0.06f);
		level.Play('D');
		Assert.Equal(At(4, 0), Player.transform.position);
		level = new Level("1 2", "#P~.#");
		level.Play('R');
		// Once the player has died on the water in column 2, another right move changes nothing.
		level.Play('R');
		Assert.Equal(At(2, 0), Player.transform.position);
	}

	[Fact]
	public void TilesLetOtherHeadingsThroughStopWrongOnesAndReverse() {
		Level level = new Level("1 2", "#....P#", "#..O...#");
		Arrow(3, 0, -90, OnDirect.DIRIECT_TYPE.BLUE);
		OnDirect up = Arrow(6, -3, 0, OnDirect.DIRIECT_TYPE.YELLOW);
		GameObject floor = Switch(4, 0);
		Add<ControlSwitch>(floor).color = OnDirect.DIRIECT_TYPE.YELLOW;
		Add<Corner>(Level.Piece("Corner", 1, -1, true, false)).type = Corner.CORNER_TYPE.DOWN_LEFT;
		level.Play('L');
		Assert.Equal(At(1, 0), Player.transform.position);
		Find<BallScript>("ball").ChangeDirection(MovingController.DIRECTION.LEFT);
		Run(0.5f);
		// The ball, sent left from column 3, ends in column 2 next to the DOWN_LEFT corner in
		// column 1.
		Assert.Equal(At(2, -1), Find<BallScript>("ball").transform.position);
		Assert.Equal(2, up.index);
		// The yellow arrow starts facing up with index 1. After the player crosses the switch it
		// has index 2 and faces down.
		Assert.Equal(-1, Mathf.RoundToInt(up.transform.up.y));
	}

	[Fact]
	public void MoversThatMeetOrComeAcrossASpringStop() {
		new Level("1 2", "#O..O#", "", "#O..#");
		GameObject spring = Level.Piece("spring", 3, -2, false, true);
		new GameObject("sprite").transform.parent = spring.transform;
		Add<Spring>(spring);
		Engine.Frame();
		BallScript[] balls = Object.FindObjectsOfType<BallScript>();
		balls[0].ChangeDirection(MovingController.DIRECTION.RIGHT);
		balls[1].ChangeDirection(MovingController.DIRECTION.LEFT);
		balls[2].ChangeDirection(MovingController.DIRECTION.RIGHT);
		Run(1);
		// The expected x values 2, 3 and 2 show the two top-row balls stopping side by side and
		// the lower ball halting in front of the spring in column 3.
		Assert.Equal(new[] { 2f, 3f, 2f }, System.Array.ConvertAll(balls, b => b.transform.position.x));
		Assert.All(balls, b => Assert.Equal(MovingController.STATE.IDLE, b.state));
	}

	[Fact]
	public void TheWaterSparesAPlayerOnACarpet() {
		Level level = new Level("1 2", "#P.~#");
		// With keepsWater false, the carpet gets no Carpet component, yet the player standing on
		// it is not killed.
		Carpet(3, 0, false);
		level.Play('R');
		Run(0.2f);
		Assert.Equal(At(3, 0), Player.transform.position);
		Assert.NotEqual(MovingController.STATE.DEATH, Player.state);
	}

	[Fact]
	public void ALevelEndsOnlyOnceAndFewerStarsLowerNothing() {
		// Coin.totalCoin is static, so it is zeroed before a level that counts coins.
		Coin.totalCoin = 0;
		new Level("1 2", "#PC~#").Play('R');
		Assert.Equal(MovingController.STATE.DEATH, Player.state);
		// Taking the only coin logs Victory, and the later death on the water adds no Game over
		// line.
		Assert.Equal(1, Count("Victory"));
		Assert.Equal(0, Count("Game over"));
		// Storing 1 star over a saved 3 keeps 3, so the total stays 3.
		Common.SetLevelStar(1, 1);
		Assert.Equal(3, Common.GetLevelStar(1));
		Assert.Equal(3, Common.GetToTalStars());
	}

	[Fact]
	public void ABannerHiddenBeforeItLoadedStaysHiddenAndAnUnloadedInterstitialIsSkipped() {
		Admanager ads = Add<Admanager>(new GameObject("ads"));
		Engine.Frame();
		// The banner is hidden before it loads and is never shown. Both interstitial requests come
		// before one is loaded, so none is shown.
		ads.HideBanner();
		ads.ShowInterstitial();
		ads.ShowInterstitial();
		Run(0.1f);
		Assert.Equal(1, Count("BannerView loaded"));
		Assert.Equal(0, Count("BannerView shown"));
		Assert.Equal(0, Count("InterstitialAd shown"));
	}

	[Fact]
	public void TheLeanTweenDemoWithoutAButtonLogsAnErrorAndStartsNoTween() {
		Add<UIExampleCS>(new GameObject("demo"));
		Run(0.1f);
		Assert.Contains("Error: Button not assigned!", log.ToString());
		Assert.Equal(0, Count("volume:"));
	}
}
