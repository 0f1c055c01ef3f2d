// The engine player's part, as a console example: it builds the scenes the scripts load (as the
// editor's scenes would, with their inspector values), runs frames on the engine stand-in and
// turns typed commands into mouse, touch, trigger, slider and button input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by hand, then turns typed lines into input and prints what the scene shows
/// after each one.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length == 2)
		{
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		// Levels must be registered before the first load, because LoadLevel looks the name up in
		// Application.levels.
		RegisterLevels();
		Application.LoadLevel("START");
		string line;
		// Each typed line is one command followed by a listing of the scene; the loop ends at end
		// of input or once Application.Quit clears isPlaying.
		while (Application.isPlaying && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Show();
		}
	}

	public static void RegisterLevels()
	{
		Application.levels["START"] = () =>
		{
			MainCamera();
			var ads = Ads();
			new GameObject("line").AddComponent<line2>();
			var menu = new GameObject("menu");
			// The menu stays inactive, so frames skip its Update and Find misses it, but click
			// commands still reach its handlers because they scan the whole scene.
			menu.AddComponent<game>().JSadsUnidad = ads;
			menu.SetActive(false);
		};
		Application.levels["basketGame"] = () =>
		{
			var camara = MainCamera();
			var ads = Ads();
			var spawn1 = Place("spawn1", -5);
			var spawn2 = Place("spawn2", 5);
			var ball = new GameObject("ball");
			ball.AddComponent<Rigidbody>();
			var gameScript = ball.AddComponent<game>();
			gameScript.fuerzaRed = 20;
			gameScript.redY = 20;
			gameScript.camara = camara;
			gameScript.spawn1 = spawn1;
			gameScript.spawn2 = spawn2;
			gameScript.textoFX = Label("textoFX");
			gameScript.textoFY = Label("textoFY");
			gameScript.textoAngle = Label("textoAngle");
			gameScript.JSadsUnidad = ads;
			gameScript.lineRenObj = Trail();
			var scores = ball.AddComponent<scoresControl>();
			scores.textLocal = Label("textLocal");
			scores.textVisit = Label("textVisit");
			scores.dunkImage = new GameObject("dunkImage");
			// The ball starts inactive, so the frame loop and GameObject.Find skip it until a
			// script turns it on.
			ball.SetActive(false);
			foreach (var hoop in new[] { "canasta11", "canasta12", "canasta21", "canasta22" })
			{
				// Bare colliders act as the hoop triggers, which the enter command finds by name.
				new GameObject(hoop).AddComponent<Collider>();
			}
			var coin = new GameObject("moneda").AddComponent<moneda>();
			coin.fuerzaRot = 360;
			coin.peloto = ball;
			coin.spawn1 = spawn1;
			coin.spawn2 = spawn2;
			coin.gameScript = gameScript;
		};
		Application.levels["game1person"] = () =>
		{
			MainCamera();
			var ball = new GameObject("ball");
			ball.AddComponent<Rigidbody>();
			var practice = ball.AddComponent<game1person>();
			practice.sliderF = Slide("sliderF", 10);
			practice.sliderRedY = Slide("sliderRedY", 2);
			practice.textForce = Label("textForce");
			practice.textRedY = Label("textRedY");
			practice.lineRenObj = Trail();
		};
	}

	static Camera MainCamera()
	{
		var camera = Place("Main Camera", 0).gameObject.AddComponent<Camera>();
		// The camera sits 10 units back, so a screen point unprojected at depth 10 lands on z = 0.
		camera.transform.position.z = -10;
		return camera;
	}

	static JSadsUnidad Ads() => new GameObject("ads").AddComponent<JSadsUnidad>();
	static Text Label(string name) => new GameObject(name).AddComponent<Text>();

	static Transform Place(string name, float x)
	{
		var place = new GameObject(name).transform;
		place.position = new Vector3(x, 1, 0);
		return place;
	}

	static Slider Slide(string name, float value)
	{
		var slider = new GameObject(name).AddComponent<Slider>();
		slider.value = value;
		return slider;
	}

	static GameObject Trail()
	{
		var trail = new GameObject("trail");
		trail.AddComponent<LineRenderer>();
		trail.AddComponent<lineRen>();
		return trail;
	}

	public static void Command(string line)
	{
		// The command word and argument count pick the case: "swipe 1 2 3 4" gives "swipe/4" and
		// an empty line gives "/0", which falls to the usage text; a word that is not a number
		// counts as 0, so "enter canasta21" gives "enter/1" and the name is read from words.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var numbers = words.Skip(1).Select(w => float.TryParse(w, out var n) ? n : 0).ToArray();
		switch (words.FirstOrDefault() + "/" + numbers.Length)
		{
			case "wait/1":
				Engine.Run(numbers[0]);
				break;
			case "swipe/4":
				// A swipe takes two frames, a press at the start point and then a release at the
				// end point; EndFrame clears each flag after its frame.
				Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
				Input.mouseDown = true;
				Engine.Frame();
				Input.mousePosition = new Vector3(numbers[2], numbers[3], 0);
				Input.mouseUp = true;
				Engine.Frame();
				break;
			case "touch/2":
				// A touch begins only when none is held and is Moved otherwise; EndFrame makes it
				// Stationary, so a held touch stays while wait runs frames.
				Input.touches = new[] { new Touch { phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Moved } };
				Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
				Engine.Frame();
				break;
			case "lift/0":
				Input.touches = new Touch[0];
				Engine.Frame();
				break;
			case "enter/1":
				var trigger = GameObject.Find(words[1]).GetComponent<Collider>();
				foreach (var script in GameObject.Find("ball").GetComponents<MonoBehaviour>())
				{
					Engine.Send(script, "OnTriggerEnter", trigger);
				}
				break;
			case "slide/2":
				GameObject.Find(words[1]).GetComponent<Slider>().value = numbers[1];
				Engine.Frame();
				break;
			case "click/1":
				// The first behaviour with a public method of that name handles the click, and Any
				// stops there; ToList snapshots the scene first, since a handler may load another
				// level.
				Engine.scene.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).Any(script => Engine.Send(script, words[1]));
				break;
			default:
				Console.WriteLine("commands: wait S | swipe X1 Y1 X2 Y2 | touch X Y | lift | enter NAME | slide NAME VALUE | click HANDLER");
				break;
		}
	}

	// What a player would see: each active object that shows something.
	static void Show()
	{
		Console.WriteLine("time " + Time.time.ToString("0.##"));
		foreach (var o in Engine.scene.Where(o => o.activeSelf))
		{
			// Each object shows the first it has of text, slider value, body velocity or trail
			// points; objects with none of these are left out.
			var points = o.GetComponent<LineRenderer>()?.positions;
			var shown = o.GetComponent<Text>()?.text ?? o.GetComponent<Slider>()?.value.ToString() ?? o.GetComponent<Rigidbody>()?.velocity.ToString()
				?? (points == null ? null : points.Length + " points" + (points.Length > 0 ? ", last " + points[^1] : ""));
			if (shown != null)
			{
				Console.WriteLine("  " + o.name + " " + o.transform.position + ": " + shown);
			}
		}
	}
}
