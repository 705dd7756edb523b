/*
 * Checks the tiles and the self-moving pieces: carpets over water, corners, redirect tiles,
 * springs, coloured arrows with switches, gates, wind makers with levers, traps, auto-moving
 * pieces, point-to-point platforms, coins and the final gate. Most tests lay out rows, add pieces
 * with Level.Piece and the Scene helpers, drive them with Play, ChangeDirection or Run, then check
 * positions, headings, sprite names and collider states.
 */
using UnityEngine;
using Xunit;

//	the tiles and the pieces that move by themselves
public class TileTests : Scene {
	static readonly MovingController.DIRECTION Right = MovingController.DIRECTION.RIGHT, Left = MovingController.DIRECTION.LEFT;

	[Fact]
	public void APieceRidesACarpetThatTurnsOffTheWaterUnderIt() {
		Level level = new Level("1 2", "#P.~...#");
		// With keepsWater true, the Carpet component is added, and the water collider under the
		// carpet is disabled while the player stands on it.
		MovingController carpet = Carpet(3, 0, true);
		level.Play('R');
		Collider2D water = Find<Collider2D>("water");
		Assert.Equal(At(3, 0), Player.transform.position);
		Assert.False(water.enabled);
		carpet.ChangeDirection(Right);
		Run(0.2f);
		// After the carpet has moved right for 0.2 s and stopped, the player has ridden it one
		// cell to x 4, the water collider is enabled again and the player is idle.
		carpet.Stop();
		Run(0.1f);
		Assert.Equal(At(4, 0), Player.transform.position);
		Assert.True(water.enabled);
		Assert.Equal(MovingController.STATE.IDLE, Player.state);
	}

	[Fact]
	public void CornerTagsAndCornerTilesTurnAMover() {
		// The tagged corner pieces and the UP_RIGHT Corner at 3, -2 sit on the open cells. The
		// ball ends at 6, -2, in front of the wall, heading right.
		new Level("1 2", "#O..#", "###.#", "###....#", "########");
		Level.Piece("corner_down", 2, 0, true, false);
		Level.Piece("corner", 3, 0, true, false);
		Add<Corner>(Level.Piece("Corner", 3, -2, true, false)).type = Corner.CORNER_TYPE.UP_RIGHT;
		MovingController ball = Find<BallScript>("ball");
		Engine.Frame();
		ball.ChangeDirection(Right);
		Run(2);
		Assert.Equal(At(6, -2), ball.transform.position);
		Assert.Equal(Right, ball.direct);
	}

	[Fact]
	public void ARedirectTileSendsAMoverItsWay() {
		// The player starts at 1, -2 and is turned up by the tile in column 3, then stops at 3, -1
		// under the top wall.
		new Level("1 2", "######", "#....#", "#P.^.#", "######").Play('R');
		Assert.Equal(At(3, -1), Player.transform.position);
	}

	[Fact]
	public void ASpringBouncesAMoverArrivingAlongItsAxisAndSquashes() {
		// The ball at 1, -4 moves down into the spring at 1, -5, comes back up and stops at 1, -1
		// under the wall. The spring's child sprite is squashed in y for a moment and returns to
		// 1.
		new Level("1 2", ".#", "..", "..", "..", ".O");
		GameObject spring = Level.Piece("spring", 1, -5, false, true);
		GameObject sprite = new GameObject("sprite");
		sprite.transform.parent = spring.transform;
		Add<Spring>(spring);
		MovingController ball = Find<BallScript>("ball");
		Engine.Frame();
		ball.ChangeDirection(MovingController.DIRECTION.DOWN);
		Run(0.1f);
		Assert.Equal(MovingController.DIRECTION.UP, ball.direct);
		Assert.True(sprite.transform.localScale.y < 1);
		Run(2);
		Assert.Equal(At(1, -1), ball.transform.position);
		Assert.Equal(1, sprite.transform.localScale.y);
		Assert.Contains("spring", MasterAudio.playing);
	}

	[Fact]
	public void ArrowsStopMoversAlongTheirFacingUntilASwitchOfTheirColourTurnsThemOff() {
		Level level = new Level("1 2", "#..P...#");
		OnDirect arrow = Arrow(5, 0, -90, OnDirect.DIRIECT_TYPE.RED);
		// Init recolours the second arrow green, so the red switch leaves it enabled, and its
		// sprite is tinted green.
		OnDirect spawned = Arrow(5, 3, 0, OnDirect.DIRIECT_TYPE.RED);
		spawned.Init(OnDirect.DIRIECT_TYPE.GREEN);
		GameObject floor = Switch(2, 0);
		ControlSwitch control = Add<ControlSwitch>(floor);
		control.actionType = ControlSwitch.ACTION_TYPE.DEACTIVE;
		// The player first stops at x 4 against the red arrow in column 5. After crossing the
		// switch in column 2 going left, the red arrow's collider is off and a right move reaches
		// x 6.
		level.Play('R');
		Assert.Equal(At(4, 0), Player.transform.position);
		Assert.Equal("bt_red", floor.GetComponent<tk2dSprite>().spriteName);
		level.Play('L');
		level.Play('R');
		Assert.Equal(At(6, 0), Player.transform.position);
		Assert.False(arrow.GetComponent<Collider2D>().enabled);
		Assert.True(spawned.GetComponent<Collider2D>().enabled);
		Assert.Equal(Color.green, spawned.anim.GetComponent<tk2dSprite>().color);
		Assert.Contains("button", MasterAudio.playing);
	}

	[Fact]
	public void AGateIsOpenWhileAPieceStandsOnItsSwitch() {
		new Level("1 2", "#PB...#");
		GameObject gate = Level.Piece("gate", 3, 2, false, false);
		// The held key pushes the box onto the switch in column 4 within 0.4 s, which opens the
		// gate. Once the box has passed on to x 5, the gate is active again.
		Add<ControlGate>(Switch(4, 0)).gate = gate;
		Input.keyDown = KeyCode.RightArrow;
		Run(0.4f);
		Assert.False(gate.activeInHierarchy);
		Assert.Contains("gate", MasterAudio.playing);
		Run(0.5f);
		Assert.Equal(At(5, 0), Find<BoxScript>("box").transform.position);
		Assert.True(gate.activeInHierarchy);
	}

	[Fact]
	public void WindBlowsMoversToItsCutGustAndALeverFlipsIt() {
		new Level("1 2", "#.O...D.#", "#P..#");
		GameObject maker = Level.Piece("wind", 4, 0, true, true);
		// The wind covers 7 cells. With the destructable in column 6 in the way, the ball stops at
		// x 5 and the gust is 1.5 wide; it grows past 3 once the destructable is destroyed.
		maker.GetComponent<BoxCollider2D>().size = new Vector2(7, 1);
		GameObject gust = new GameObject("gust");
		gust.transform.parent = maker.transform;
		WindMaker wind = Add<WindMaker>(maker);
		wind.direct = Right;
		wind.wind = gust.transform;
		wind.eff = Add<ParticleSystem>(gust);
		wind.tR = Add<TweenRotation>(maker);
		// The player walks onto the lever in column 3, which turns the wind off and shows lever1,
		// while the lever in column 5 keeps its sprite.
		GameObject lever = Level.Piece("lever", 3, -1, true, false), other = Level.Piece("lever", 5, -1, true, false);
		foreach (GameObject g in new[] { lever, other }) {
			Add<GameLever>(g).spr = Add<tk2dSprite>(g);
			Add<ControlWind>(g);
		}
		Run(1);
		Assert.Equal(At(5, 0), Find<BallScript>("ball").transform.position);
		Assert.Equal(1.5f, gust.transform.localScale.x);
		Object.Destroy(Find<Collider2D>("destructable").gameObject);
		Run(0.5f);
		Assert.True(gust.transform.localScale.x > 3);
		Player.ChangeDirection(Right);
		Run(1);
		Assert.False(wind.isTurnOn);
		Assert.False(gust.activeInHierarchy);
		Assert.Equal("lever1", lever.GetComponent<tk2dSprite>().spriteName);
		Assert.Equal("lever", other.GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void ATrapTogglesEveryThreeSecondsEndsThePlayerAndStopsOtherMovers() {
		// The player dies on the trap, and the ball in the row below stops at x 2 in front of its
		// trap.
		new Level("1 2", "#P.T.#", "#O.T.#").Play('R');
		MovingController ball = Find<BallScript>("ball");
		ball.ChangeDirection(Right);
		Run(1);
		Assert.Equal(MovingController.STATE.DEATH, Player.state);
		Assert.Equal(At(2, -1), ball.transform.position);
		tk2dSprite trap = Find<tk2dSprite>("trap");
		// Three seconds in, the trap shows gai1 with its collider off, and three seconds later it
		// shows gai again.
		Run(2);
		Assert.False(trap.GetComponent<Collider2D>().enabled);
		Assert.Equal("gai1", trap.spriteName);
		Run(3);
		Assert.Equal("gai", trap.spriteName);
	}

	[Fact]
	public void SelfMovingPiecesBounceTurnAndStopForAMoverWithATrail() {
		// The cycle heading down meets the wall row and turns left, then up. The blue brick
		// reverses before the ball in column 3. The bouncer turns back at the far wall and has a
		// Trail(Clone) child.
		new Level("1 2", "#...#", "", "#...#", "#####", "#..O.#");
		AutoMoving bouncer = Mover<AutoMoving>("auto", 1, 0, Right);
		AutoMoving cycle = Mover<AutoMovingCycle>("auto", 2, -2, MovingController.DIRECTION.DOWN);
		AutoMoving brick = Mover<BlueBrickMove>("blue_brick", 1, -4, Right);
		Run(0.1f);
		Assert.Equal(Left, cycle.direct);
		Run(0.2f);
		Assert.Equal(Left, brick.direct);
		Assert.True(brick.transform.position.x < 2);
		Run(0.2f);
		Assert.Equal(MovingController.DIRECTION.UP, cycle.direct);
		Assert.Equal(Left, bouncer.direct);
		Assert.Equal("Trail(Clone)", bouncer.transform.GetChild(0).gameObject.name);
	}

	[Fact]
	public void AMovingPlatformLoopsThroughItsPointsWithATrail() {
		new Level("1 2", ".");
		MovingPoints platform = Add<MovingPoints>(new GameObject("platform"));
		// With two points and 0.2 s per leg, the platform is at the second point by 0.44 s and
		// back at the first 0.22 s later.
		platform.listMove = new[] { new Vector2(1, 0), new Vector2(1, 1) };
		platform.moveTime = 0.2f;
		Run(0.44f);
		Assert.Equal(At(1, 1), platform.transform.position);
		Run(0.22f);
		Assert.Equal(At(1, 0), platform.transform.position);
		Assert.Equal("Trail(Clone)", platform.transform.GetChild(0).gameObject.name);
	}

	[Fact]
	public void ThePlayerCollectsCoinsAndTheLastOneWins() {
		Coin.totalCoin = 0;
		// Each coin picked up leaves a CoinPickup effect and an Item2B sound, and taking the last
		// one logs a single Victory.
		new Level("1 2", "#PC.C.#").Play('R');
		Assert.Empty(Engine.objects.FindAll(g => g.tag == "coin"));
		Assert.Equal(2, Engine.objects.FindAll(g => g.name == "CoinPickup").Count);
		Assert.Equal(2, Count("sound: Item2B"));
		Assert.Equal(1, Count("Victory"));
	}

	[Fact]
	public void ThePlayerReachingTheFinalGateIsHiddenAndWins() {
		new Level("1 2", "#P.G#").Play('R');
		// Reaching the gate leaves the player object present but inactive.
		Assert.False(Player.gameObject.activeInHierarchy);
		Assert.Contains("Victory", log.ToString());
	}
}
