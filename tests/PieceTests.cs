/*
 * Checks how the player and the pieces it meets move along level rows: sliding up to a wall, move
 * counting, animation clips, boxes and balls passing motion on, bombs, crack boxes and water. As
 * the test names show, capital letters given to Play act as arrow keys and small ones as swipes.
 * Expected positions use At with x counting columns from the left of a row string and y going down
 * by row.
 */
using UnityEngine;
using Xunit;

//	the player and the pieces it moves
public class PieceTests : Scene {

	[Fact]
	public void ArrowKeysSlideThePlayerToAWholeCellBeforeAWall() {
		// With the player in column 1 and a wall in column 4, a right move ends at x 3.
		new Level("1 2", "#P..#").Play('R');
		Assert.Equal(At(3, 0), Player.transform.position);
		Assert.Equal(MovingController.STATE.IDLE, Player.state);
		Assert.Contains("hit_wood_2", MasterAudio.playing);
	}

	[Fact]
	public void SwipesMoveThePlayerAndCountEachMove() {
		Level level = new Level("1 2", "#P..#");
		level.Play('r');
		level.Play('l');
		// Right then left brings the player back to column 1, and the log reports two moves.
		Assert.Equal(At(1, 0), Player.transform.position);
		Assert.Contains("Moves: 2", log.ToString());
	}

	[Fact]
	public void TheAnimationFollowsTheMotion() {
		new Level("1 2", "#P..#");
		tk2dSpriteAnimator anim = Player.GetComponent<tk2dSpriteAnimator>();
		// Holding the key instead of calling Play lets the clip be checked mid-move: MoveRight
		// with the sprite flipped to x scale -1, then IdleRight a second later.
		Input.keyDown = KeyCode.RightArrow;
		Run(0.1f);
		Assert.Equal("MoveRight", anim.clip);
		Assert.Equal(-1, Player.GetComponent<tk2dSprite>().scale.x);
		Run(1);
		Assert.Equal("IdleRight", anim.clip);
	}

	[Fact]
	public void APushedBoxHandsItsMotionToABallAndStopsThePlayerWithIt() {
		// The box stops one cell short of the ball and the ball slides on to column 5 before the
		// wall, while player and box stop side by side.
		new Level("1 2", "#PB.O.#").Play('R');
		Run(1);
		Assert.Equal(At(2, 0), Player.transform.position);
		Assert.Equal(At(3, 0), Find<BoxScript>("box").transform.position);
		Assert.Equal(At(5, 0), Find<BallScript>("ball").transform.position);
		Assert.Contains("sound: rock", log.ToString());
	}

	[Fact]
	public void AMovingPlayerHandsABallItsDirection() {
		new Level("1 2", "#P.O..#").Play('R');
		Run(1);
		Assert.Equal(At(2, 0), Player.transform.position);
		Assert.Equal(At(5, 0), Find<BallScript>("ball").transform.position);
	}

	[Fact]
	public void AMovingBombBlowsUpADestructableWithItself() {
		Level level = new Level("1 2", "#P.MD#");
		level.Play('R');
		Run(1);
		// The bomb and the destructable each leave an active Boom_Explode, and neither tagged
		// object remains.
		Assert.Equal(2, Engine.objects.FindAll(g => g.name == "Boom_Explode" && g.activeInHierarchy).Count);
		Assert.Empty(Engine.objects.FindAll(g => g.tag == "moving_boom" || g.tag == "destructable"));
		Assert.Contains("explosion", MasterAudio.playing);
	}

	[Fact]
	public void ABombTileEndsTheGameForThePlayerAndBlowsUpAMovingBomb() {
		// First a pushed bomb meets the bomb tile and both disappear. Then a fresh level checks
		// that the player stepping on the tile dies and the tile is removed.
		Level level = new Level("1 2", "#P.M*.#");
		level.Play('R');
		Run(1);
		Assert.Empty(Engine.objects.FindAll(g => g.tag == "moving_boom" || g.tag == "auto_boom"));
		new Level("1 2", "#P*#").Play('R');
		Assert.Equal(MovingController.STATE.DEATH, Player.state);
		Assert.Contains("Game over", log.ToString());
		Assert.Empty(Engine.objects.FindAll(g => g.tag == "auto_boom"));
	}

	[Fact]
	public void ThePlayerBreaksACrackBoxAndStops() {
		new Level("1 2", "#P.X.#").Play('R');
		Run(0.1f);
		Assert.Equal(At(2, 0), Player.transform.position);
		Assert.Empty(Engine.objects.FindAll(g => g.tag == "crack_box"));
		// The player stops in column 2 and the break effect appears in column 3, where the crack
		// box stood.
		Assert.Contains(Engine.objects, g => g.name == "CrackEff" && g.transform.position == At(3, 0));
	}

	[Fact]
	public void WaterDrownsThePlayerAndSinksBoxesBallsAndBombs() {
		new Level("1 2", "#P.~#", "#B~.#", "#O~.#", "#M~.#").Play('R');
		Assert.Equal(At(3, 0), Player.transform.position);
		Assert.Equal(MovingController.STATE.DEATH, Player.state);
		Assert.Equal(1, Count("Game over"));
		// Each piece is sent right by hand. All three stop at x 2 on the water with their collider
		// off and the Sink clip, found on the piece or on its first child.
		foreach (string tag in new[] { "box", "ball", "moving_boom" }) Find<MovingController>(tag).ChangeDirection(MovingController.DIRECTION.RIGHT);
		Run(1);
		foreach (string tag in new[] { "box", "ball", "moving_boom" }) {
			MovingController piece = Find<MovingController>(tag);
			Assert.Equal(2, piece.transform.position.x);
			Assert.False(piece.GetComponent<Collider2D>().enabled);
			Assert.Equal("Sink", (piece.GetComponent<tk2dSpriteAnimator>() ?? piece.transform.GetChild(0).GetComponent<tk2dSpriteAnimator>()).clip);
		}
		Assert.Equal(3, Count("sound: water"));
	}
}
