using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so all tests are in this one class and run one at a time.
public class GameTests
{
	public GameTests()
	{
		Program.RegisterLevels();
		Screen.width = 800;
		Screen.height = 480;
		Advertisement.isSupported = true;
		Application.isPlaying = true;
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	static GameObject StartBasketGame()
	{
		Application.LoadLevel("basketGame");
		Engine.Run(5);
		return GameObject.Find("ball");
	}

	[Fact]
	public void CoinPutsTheBallOnTheSpawnOfThePlayerWhoServes()
	{
		var turnos = new HashSet<int>();
		// The serving player can differ between loads, so the level is reloaded, up to 30 times,
		// until both 1 and 2 have served.
		for (var i = 0; i < 30 && turnos.Count < 2; i++)
		{
			Application.LoadLevel("basketGame");
			Engine.Run(3);
			Assert.Null(GameObject.Find("ball"));
			Engine.Run(2);
			var ball = GameObject.Find("ball");
			var turno = ball.GetComponent<game>().turno;
			Assert.Equal(GameObject.Find("spawn" + turno).transform.position, ball.transform.position);
			Assert.Null(GameObject.Find("moneda"));
			turnos.Add(turno);
		}
		Assert.Equal(new HashSet<int> { 1, 2 }, turnos);
	}

	[Fact]
	public void SwipeThrowsOnceThenTheBallGoesToTheOtherPlayer()
	{
		Screen.width = 1600;
		Screen.height = 960;
		var ball = StartBasketGame();
		var gameScript = ball.GetComponent<game>();
		var body = ball.GetComponent<Rigidbody>();
		var turno = gameScript.turno;
		gameScript.camara.transform.localEulerAngles = new Vector3(0, 30, 0);
		Program.Command("swipe 100 100 300 400");
		// The swipe delta (200, 300) comes out as 200/20/2 = 5 and −300/20/2 = −7.5, with
		// fuerzaRed at 20 and the screen at twice the 800×480 default.
		Assert.Equal(new Vector3(200 / 20f / 2, -300 / 20f / 2, 0), body.velocity);
		Assert.Equal("Fuerza X : 5", Text("textoFX"));
		Assert.Equal("Fuerza y : -7.5", Text("textoFY"));
		// The magnitude is the squared length of the delta: 200² + 300² = 130000.
		Assert.Equal("Angle: " + Vector3.Angle(new Vector3(100, 100, 0), new Vector3(300, 400, 0)) + " Magnitude: 130000", Text("textoAngle"));
		Program.Command("swipe 100 100 500 500");
		Assert.Equal(new Vector3(5, -7.5f, 0), body.velocity);
		Engine.Run(5);
		// After the throw the ball stops and the turn passes to the other player (3 − 1 = 2, 3 − 2
		// = 1); the camera returns to field of view 55 and yaw 0.
		Assert.Equal((Vector3.zero, 3 - turno, 55f, 0f, true), (body.velocity, gameScript.turno, gameScript.camara.fieldOfView, gameScript.camara.transform.localEulerAngles.y, gameScript.canShoot));
		Assert.Equal(GameObject.Find("spawn" + (3 - turno)).transform.position, ball.transform.position);
		Program.Command("swipe 100 100 300 400");
		Engine.Run(5);
		Assert.Equal(GameObject.Find("spawn" + turno).transform.position, ball.transform.position);
	}

	[Fact]
	public void BothTriggersOfAHoopWithinTwoSecondsScore()
	{
		StartBasketGame();
		Program.Command("enter canasta21");
		// canasta21 then canasta22 scores one local point, and the repeated canasta22 adds none.
		Program.Command("enter canasta22");
		Program.Command("enter canasta22");
		Engine.Run(0.1f);
		Assert.Equal("1", Text("textLocal"));
		Assert.NotNull(GameObject.Find("dunkImage"));
		Engine.Run(2);
		Assert.Null(GameObject.Find("dunkImage"));
		Program.Command("enter canasta11");
		Program.Command("enter canasta12");
		// The 11 and 12 pair scores for the visitor; the next 21 and 22 come 2.1 s apart, too late
		// to count, so both totals stay at 1.
		Engine.Run(2.1f);
		Program.Command("enter canasta21");
		Engine.Run(2.1f);
		Program.Command("enter canasta22");
		Engine.Run(0.1f);
		Assert.Equal("1", Text("textVisit"));
		Assert.Equal("1", Text("textLocal"));
	}

	[Fact]
	public void PracticeThrowUsesBothSliders()
	{
		Application.LoadLevel("game1person");
		Program.Command("slide sliderF 5");
		Program.Command("slide sliderRedY 4");
		Assert.Equal("Red. Force: 5", Text("textForce"));
		Assert.Equal("Red. yForce: 4", Text("textRedY"));
		Program.Command("swipe 100 100 300 400");
		// With both sliders set, the delta (200, 300) gives −300/20 = −15 in x, 300/20 = 15 in y
		// and 200/20 = 10 in z.
		Assert.Equal(new Vector3(-300 / 20f, 300 / 20f, 200 / 20f), GameObject.Find("ball").GetComponent<Rigidbody>().velocity);
		var practice = GameObject.Find("ball").GetComponent<game1person>();
		Assert.False(practice.canShoot);
		Engine.Run(2);
		Assert.True(practice.canShoot);
	}

	[Fact]
	public void ButtonsLoadTheirScenesAndLoadGameShowsAnAd()
	{
		Application.LoadLevel("START");
		var shown = Advertisement.shown;
		Program.Command("click loadGame");
		Assert.NotNull(GameObject.Find("moneda"));
		// Only loadGame shows an ad; reloadGame and the other buttons leave the count unchanged.
		Assert.Equal(shown + 1, Advertisement.shown);
		Program.Command("click load1person");
		Assert.NotNull(GameObject.Find("sliderF"));
		Program.Command("click reloadGame");
		Assert.NotNull(GameObject.Find("moneda"));
		Program.Command("click loadStart");
		Assert.NotNull(GameObject.Find("line"));
		Assert.Equal(shown + 1, Advertisement.shown);
		Program.Command("click salirJuego");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void UnsupportedPlatformIsLoggedAndShowsNoAd()
	{
		Advertisement.isSupported = false;
		// isInitialized is cleared too, so no earlier test leaves the ads service ready.
		Advertisement.isInitialized = false;
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		Application.LoadLevel("START");
		var shown = Advertisement.shown;
		Program.Command("click loadGame");
		Console.SetOut(console);
		Assert.Contains("Platform not supported", log.ToString());
		Assert.Equal(shown, Advertisement.shown);
	}

	[Fact]
	public void HeldTouchDrawsATrailThatLiftClears()
	{
		Application.LoadLevel("game1person");
		Program.Command("touch 600 360");
		Engine.Run(0.3f);
		var points = GameObject.Find("trail").GetComponent<LineRenderer>();
		// 0.3 s is 15 frames at 0.02 s, and the trail is expected to hold 4 to 6 points, each at
		// the touch unprojected at depth 10.
		Assert.InRange(points.positions.Length, 4, 6);
		Assert.All(points.positions, p => Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(600, 360, 10)), p));
		Program.Command("lift");
		Engine.Run(0.1f);
		Assert.Empty(points.positions);
	}

	[Fact]
	public void LineRipplesAlongASine()
	{
		Application.LoadLevel("START");
		Engine.Run(0.1f);
		var line = GameObject.Find("line").GetComponent<LineRenderer>();
		Assert.Equal(20, line.positions.Length);
		for (var i = 0; i < 20; i++)
		{
			// Point i sits at x = 0.5·i and y = sin(i + time), so point 2 at time 0.1 is (1, sin
			// 2.1, 0).
			Assert.Equal(new Vector3(i * 0.5f, Mathf.Sin(i + Time.time), 0), line.positions[i]);
		}
		Assert.Equal((Color.yellow, Color.red, 0.2f, 0.2f), (line.startColor, line.endColor, line.startWidth, line.endWidth));
	}

	[Fact]
	public void TouchThrowGivesTheImpulseAndLocksShootingForTwoSeconds()
	{
		var gameScript = StartBasketGame().GetComponent<game>();
		gameScript.touchDeltaPosition = new Vector2(40, -60);
		gameScript.StartCoroutine(gameScript.tirarAndroid());
		// The touch delta (40, −60) is negated and divided by 20: (−40/20, 60/20) = (−2, 3).
		Assert.Equal(new Vector3(-2, 3, 0), gameScript.GetComponent<Rigidbody>().velocity);
		Assert.False(gameScript.canShoot);
		Engine.Run(2);
		Assert.True(gameScript.canShoot);
	}
}
