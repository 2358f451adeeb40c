// The game's jobs and the rules they rest on, played through the scenes that the start builds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor runs every time; but Engine, Time
/// and Input are static, and Engine.Load resets neither Time, Input nor quit, so the assembly runs
/// its tests one at a time over that shared state.
/// </summary>
public class jobs
{
	StringWriter printed = new StringWriter();

	public jobs()
	{
		Console.SetOut(printed);
		Screen.width = 960;
		Screen.height = 540;
		PlayerPrefs.DeleteAll();
		Program.Scenes();
		Engine.Load("startplay");
	}

	static void Frames(int n)
	{
		for (; n > 0; n--)
			Engine.Frame();
	}

	/// <summary>
	/// Engine.Frame clears click at its end, so the press lasts one frame, and any LoadLevel it
	/// causes takes effect in that same frame.
	/// </summary>
	static void Click(string text)
	{
		Engine.click = text;
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		return Engine.objects.Find(g => g.name == name);
	}

	static GameObject[] All(string name)
	{
		return Engine.objects.Where(g => g.name == name).ToArray();
	}

	/// <summary>
	/// Load only builds the objects; the one Frame runs every script's Start before the test looks.
	/// </summary>
	static GameObject Game()
	{
		Engine.Load("platgame");
		Engine.Frame();
		return Find("Sphere");
	}

	static GameObject Platform(float x, float y)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Find("GameModel").GetComponent<GameModel>().restingPlat, new Vector3(x, y, 0), new Quaternion());
	}

	/// <summary>
	/// The clone sits on the ball's centre, well inside the 0.5 + 1 = 1.5 sum of their radii, so
	/// the next Physics pass sends OnCollisionEnter2D to both.
	/// </summary>
	static void Crash()
	{
		var ball = Find("Sphere").transform.position;
		Platform(ball.x, ball.y);
		Engine.Frame();
	}

	[Fact]
	public void MenuDrawsItsFourButtons()
	{
		Engine.Frame();
		Assert.Equal(new[] { "button \"PLAY\" (96, 162, 240, 81) font 80", "button \"Leader Board\" (96, 270, 240, 81) font 50", "button \"Achievements\" (96, 378, 240, 81) font 50", "button \"QUIT\" (96, 486, 192, 54) font 40" }, GUI.drawn);
	}

	[Theory]
	[InlineData("PLAY", "menu ad hidden", "platgame")]
	[InlineData("Leader Board", "leaderboard shown", "startplay")]
	[InlineData("Achievements", "achievements shown", "startplay")]
	public void MenuButtonsMessageTheirServices(string button, string said, string scene)
	{
		Click(button);
		Assert.Equal(said, printed.ToString().Trim());
		Assert.Equal(scene, Engine.scene);
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Click("QUIT");
		Assert.True(Engine.quit);
		Engine.quit = false;
	}

	[Fact]
	public void PlayOpensWithTheBallHighLeftAndTheCameraBack()
	{
		Click("PLAY");
		Engine.Frame();
		var ball = Find("Sphere").transform.position;
		Assert.Equal(-5.33, ball.x, 2);
		Assert.Equal(3, ball.y, 2);
		Assert.Equal(0, ball.z);
		Assert.Equal(-10, Find("Main Camera").transform.position.z);
	}

	[Fact]
	public void APatternComesEvery100Steps()
	{
		// No gravity keeps the ball in view, since its leaving reloads the scene. Game has run one
		// frame, so 98 more make 99, and the next frame is the 100th.
		Game().rigidbody2D.gravityScale = 0;
		Frames(98);
		Assert.Empty(All("restingPlat(Clone)"));
		Engine.Frame();
		int first = All("restingPlat(Clone)").Length;
		Assert.InRange(first, 1, 3);
		Frames(99);
		Assert.Equal(first, All("restingPlat(Clone)").Length);
		Engine.Frame();
		Assert.True(All("restingPlat(Clone)").Length > first);
	}

	[Fact]
	public void EachPatternHasItsBandsAndTurns()
	{
		// Setting Random.seed replaces the generator, so each seed gives the same pattern on every
		// run; Game reloads the scene on each pass, clearing the earlier clones.
		foreach (var (seed, bands) in new[] {
			(0, new[] { (0.1f, 0.3f, 0f), (0.35f, 0.6f, 0f), (0.65f, 0.85f, 0f) }),
			(7, new[] { (0.2f, 0.4f, 30f), (0.6f, 0.8f, -30f) }),
			(1, new[] { (0.25f, 0.75f, 90f) }) })
		{
			Game();
			UnityEngine.Random.seed = seed;
			Find("GameModel").GetComponent<GameModel>().counter = 99;
			Engine.Frame();
			var plats = All("restingPlat(Clone)").Select(g => g.transform).ToArray();
			Assert.Equal(bands.Length, plats.Length);
			for (int i = 0; i < bands.Length; i++)
			{
				Assert.Equal(12.44, plats[i].position.x, 2);
				// Maps y onto the view height, which is 5 on each side of the camera at y 0: y -3
				// gives (-3 / 5 + 1) / 2 = 0.2.
				Assert.InRange((plats[i].position.y / 5 + 1) / 2, bands[i].Item1, bands[i].Item2);
				Assert.Equal(bands[i].Item3, plats[i].rotation.eulerAngles.z);
			}
			Assert.Equal(-10, Find("Main Camera").transform.position.z);
		}
	}

	[Fact]
	public void PlatformsScrollLeftAndGoOnlyPastTheLeftSide()
	{
		Game();
		var waiting = Platform(12, -4);
		var left = Platform(-8.5f, -4);
		var right = Platform(8.5f, -4);
		Engine.Frame();
		Assert.Equal(-7.5f, waiting.rigidbody2D.velocity.x);
		right.rigidbody2D.velocity.x = 7.5f;
		// At 960 by 540 the view reaches 5 × 960 / 540 ≈ 8.89 on each side. In five frames at 7.5
		// per second, left and right each move about 0.75 further out, past that edge, yet only
		// left is expected gone. waiting starts unseen, and OnBecameInvisible fires only on a
		// change from seen to unseen.
		Frames(5);
		Assert.Equal(new[] { waiting, right }, All("restingPlat(Clone)"));
	}

	[Fact]
	public void AKeyOrOneTouchJumps()
	{
		var ball = Game().rigidbody2D;
		Input.anyKeyDown = true;
		Engine.Frame();
		Assert.Equal(new Vector2(0, 6), ball.velocity);
		Input.touchCount = 2;
		Engine.Frame();
		Assert.True(ball.velocity.y < 6);
		// Input.held comes from the previous frame's touchCount, so after this empty frame the
		// single touch reads as Began, and a touch on the frame after it reads as Stationary.
		Engine.Frame();
		Input.touchCount = 1;
		Engine.Frame();
		Assert.Equal(6, ball.velocity.y);
		Input.touchCount = 1;
		Engine.Frame();
		Assert.True(ball.velocity.y < 6);
	}

	[Fact]
	public void TheBallSoundsOnCollision()
	{
		Game();
		Crash();
		Assert.Contains("Sphere plays its sound", printed.ToString());
	}

	[Fact]
	public void TouchingAPlatformBlowsUpAndEndsTheGame()
	{
		Game();
		Crash();
		Assert.Equal(6, All("gibPlat(Clone)").Length);
		Assert.Equal(6, All("gibbomb(Clone)").Length);
		Assert.Empty(All("Sphere").Concat(All("restingPlat(Clone)")));
		Assert.EndsWith("scorekeeper plays its sound\nbanner shown", printed.ToString().Trim());
		Assert.Equal(0, PlayerPrefs.GetInt("CScore"));
		Assert.True(Find("gameText").activeSelf);
		Assert.Equal("game over", Find("gameText").guiText.text);
		Assert.Equal(new[] { "label \"High Score\" (672, 216, 384, 108) font 68", "label \"0\" (768, 297, 192, 108) font 68", "label \"Score\" (163.2, 216, 192, 108) font 68", "label \"0\" (220.8, 297, 192, 108) font 68", "button \"\" (455, 216, 100, 100) font 0", "button \"Menu\" (430, 27, 150, 75) font 40" }, GUI.drawn);
	}

	[Fact]
	public void OnlyTheBallSetsOffAPlatformAndItsPiecesFlyApart()
	{
		Game();
		// The two platforms overlap each other, since 0.5 is under the sum of their radii, 2, yet
		// both must survive.
		Platform(0, -3);
		Platform(0.5f, -3);
		Engine.Frame();
		Assert.Equal(2, All("restingPlat(Clone)").Length);
		Crash();
		// Engine.objects keeps creation order, so the signs follow the order in which the pieces
		// were spawned, gibPlat pieces first.
		var directions = All("gibPlat(Clone)").Concat(All("gibbomb(Clone)")).Select(g => (Math.Sign(g.rigidbody2D.velocity.x), Math.Sign(g.rigidbody2D.velocity.y)));
		Assert.Equal(new[] { (-1, 1), (0, 1), (1, 1), (-1, -1), (0, -1), (1, -1), (-1, 1), (-1, -1), (1, -1), (-1, 1), (1, 1), (-1, 1) }, directions);
	}

	[Fact]
	public void TheBallLeavingTheViewRestartsTheGame()
	{
		var ball = Game();
		// Falling from y 3, each 0.02 s step adds 0.1962 to the speed; after 64 steps the drop is
		// 0.003924 × 64 × 65 / 2 ≈ 8.16, below the view's bottom at y -5, so 80 frames are enough.
		Frames(80);
		Assert.Equal("platgame", Engine.scene);
		Assert.NotSame(ball, Find("Sphere"));
	}

	[Fact]
	public void EachPlatformPassedScoresUntilGameOver()
	{
		PlayerPrefs.SetInt("High Score", 1);
		Game();
		Platform(-8.5f, -4);
		Platform(-8.6f, 4);
		Frames(5);
		Assert.Contains("label \"2\" (96, 108, 192, 81) font 68", GUI.drawn);
		Assert.Equal(2, PlayerPrefs.GetInt("High Score"));
		Crash();
		Platform(-8.5f, -4);
		Frames(5);
		Assert.Contains("label \"2\" (220.8, 297, 192, 108) font 68", GUI.drawn);
		Assert.Equal(2, PlayerPrefs.GetInt("CScore"));
	}

	[Fact]
	public void PauseStopsTimeAndResumes()
	{
		var ball = Game();
		// Pressing the empty-text button pauses; with timeScale 0 the next Frame skips FixedUpdate
		// and Physics, so y must not change.
		Click("");
		var y = ball.transform.position.y;
		Engine.Frame();
		Assert.Equal(y, ball.transform.position.y);
		Assert.True(Find("pauseback").activeSelf);
		Assert.Equal("P a u s e d", Find("gameText").guiText.text);
		Assert.Contains("label \"High Score\" (192, 216, 384, 108) font 68", GUI.drawn);
		Click("");
		Engine.Frame();
		Assert.True(ball.transform.position.y < y);
		Assert.False(Find("pauseback").activeSelf);
		Assert.False(Find("gameText").activeSelf);
		Assert.Equal("banner shown\nbanner hidden", printed.ToString().Trim());
	}

	[Fact]
	public void GameOverIsDrawnEvenWhenPaused()
	{
		Game();
		Click("");
		Find("scorekeeper").SendMessage("onGameover");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("button \"Menu\" (430, 27, 150, 75) font 40", GUI.drawn);
	}

	[Fact]
	public void GameOverButtonsPlayAgainOrGoToTheMenu()
	{
		var ball = Game();
		Crash();
		// After game over, the empty-text button plays again; the extra Frame lets the reloaded
		// scene's scripts start.
		Click("");
		Engine.Frame();
		Assert.NotSame(ball, Find("Sphere"));
		Crash();
		Click("Menu");
		Assert.Equal("startplay", Engine.scene);
	}

	[Fact]
	public void EachGameMovesCScoreToLScoreAndKeepsTheHighScore()
	{
		PlayerPrefs.SetInt("CScore", 7);
		PlayerPrefs.SetInt("High Score", 5);
		Game();
		Assert.Equal(7, PlayerPrefs.GetInt("LScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("CScore"));
		Assert.Equal(5, PlayerPrefs.GetInt("High Score"));
	}

	[Fact]
	public void ResetallLaysTheBallAndThreePlatforms()
	{
		var ball = Game();
		// SendMessage runs at once, so the positions are read without a Frame.
		Find("GameModel").SendMessage("resetall");
		Assert.Equal(4.81, ball.transform.position.y, 2);
		var plats = All("restingPlat(Clone)").Select(g => g.transform.position).ToArray();
		Assert.Equal(new[] { -4.26, 0.37, 2.22 }, plats.Select(p => Math.Round(p.x, 2)));
		Assert.All(plats, p => Assert.InRange(p.y, -3.15f, 3.15f));
	}

	[Fact]
	public void FontsAndRectsFollowTheScreenSize()
	{
		// Screen sizes are static and reset by the constructor; doubling both is expected to
		// double every rect and font, with PLAY going from 240 wide and font 80 to 480 and 160.
		Screen.width = 1920;
		Screen.height = 1080;
		Engine.Frame();
		Assert.Contains("button \"PLAY\" (192, 324, 480, 162) font 160", GUI.drawn);
		Game();
		Assert.Contains("label \"Score\" (96, 108, 768, 324) font 136", GUI.drawn);
		Assert.Equal(160, Find("gameText").guiText.fontSize);
	}
}
