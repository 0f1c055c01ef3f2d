/*
 * Runs a two-player shot. While canShoot is set, LateUpdate records where the mouse is pressed and
 * released, and the release starts tirar. tirar turns the drag into an impulse on the ball's
 * Rigidbody and shows the force and angle as text. Five seconds later it puts the ball to sleep
 * and calls terminarTiro, which resets the camera, moves the ball to the other player's spawn by
 * swapping turno between 1 and 2, and allows shooting again. The remaining methods load scenes or
 * quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class game : MonoBehaviour
{
	public Rigidbody bola3D;
	public Vector3 mousePos1;
	public Vector3 mousePos2;
	public Vector3 mousePosDIF;
	public Text textoFX;
	public Text textoFY;
	public Text textoAngle;
	public bool canShoot;
	public float fuerzaRed;
	public GameObject lineRenObj;
	public LineRenderer lineaDedo;
	public float redY;
	public Vector3 posLine1;
	public Vector3 posLine2;
	public bool showLine;
	public Vector2 touchDeltaPosition;
	public Transform spawn1;
	public Transform spawn2;
	public Camera camara;
	public bool tirado;
	public int turno;
	public float angle;
	public ForceMode modoFuerza;
	public JSadsUnidad JSadsUnidad;
	public float altoP;
	public float anchoP;
	public float coefX;
	public float coefY;
	
	public game()
	{
		// A reference screen height and width; Start divides the real screen size by these to get
		// coefX and coefY.
		altoP = 480;
		anchoP = 800;
	}
	
	virtual public void Start()
	{
		// Example: a 1600x960 screen gives coefX = 2 and coefY = 2, so the same pixel drag gives
		// half the force it would at 800x480.
		coefX = Screen.width / anchoP;
		coefY = Screen.height / altoP;
		tirado = false;
		showLine = false;
		mousePos1 = Vector3.zero;
		mousePos2 = Vector3.zero;
		canShoot = true;
		bola3D = GetComponent<Rigidbody>();
	}
	
	virtual public void Update()
	{
	}
	
	virtual public void LateUpdate()
	{
		if (canShoot)
		{
			if (Input.GetMouseButtonDown(0))
			{
				mousePos1 = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp(0))
			{
				mousePos2 = Input.mousePosition;
				showLine = true;
				// tirar runs up to its first yield at once, so canShoot is already false before
				// the next frame.
				StartCoroutine(tirar());
			}
		}
	}
	
	virtual public IEnumerator tirar()
	{
		mousePosDIF = mousePos2 - mousePos1;
		tirado = true;
		showLine = false;
		canShoot = false;
		// X is divided by fuerzaRed and Y by redY. The Y drag is negated, so releasing below the
		// press point pushes the ball up. Example: a 100-pixel downward drag with redY 10 and
		// coefY 1 gives a Y force of 10.
		var fuerza = new Vector3(mousePosDIF.x / fuerzaRed / coefX, -mousePosDIF.y / redY / coefY, 0);
		bola3D.AddForce(fuerza, ForceMode.Impulse);
		textoFX.text = @"Fuerza X : " + fuerza.x;
		textoFY.text = @"Fuerza y : " + fuerza.y;
		// Measures the angle between the two raw screen positions as vectors from the screen
		// origin, not the drag direction; the label shows sqrMagnitude as "Magnitude".
		angle = Vector3.Angle(mousePos1, mousePos2);
		textoAngle.text = @"Angle: " + angle + @" Magnitude: " + mousePosDIF.sqrMagnitude;
		mousePosDIF = Vector3.zero;
		yield return new WaitForSeconds(5);
		bola3D.Sleep();
		terminarTiro();
	}
	
	virtual public void salirJuego()
	{
		Application.Quit();
	}
	
	virtual public void reloadGame()
	{
		Application.LoadLevel("basketGame");
	}
	
	virtual public void loadGame()
	{
		Application.LoadLevel("basketGame");
		// The ad is requested in the same call as the scene load.
		JSadsUnidad.ponAnuncio();
	}
	
	virtual public void load1person()
	{
		Application.LoadLevel("game1person");
	}
	
	virtual public void loadStart()
	{
		Application.LoadLevel("START");
	}
	
	virtual public IEnumerator tirarAndroid()
	{
		// Uses only fuerzaRed, with no screen coefficients, and locks shooting for two seconds.
		canShoot = false;
		bola3D.AddForce(new Vector3((-touchDeltaPosition.x / fuerzaRed), (-touchDeltaPosition.y / fuerzaRed), 0), modoFuerza);
		yield return new WaitForSeconds(2);
		canShoot = true;
	}
	
	virtual public void terminarTiro()
	{
		tirado = false;
		var euler = camara.transform.localEulerAngles;
		euler.y = 0;
		camara.transform.localEulerAngles = euler;
		camara.fieldOfView = 55;
		// If turno is neither 1 nor 2, the ball stays where it is and turno is unchanged; moneda
		// sets it to 1 or 2.
		if (turno == 1)
		{
			transform.position = spawn2.position;
			turno = 2;
		}
		else
		{
			if (turno == 2)
			{
				transform.position = spawn1.position;
				turno = 1;
			}
		}
		bola3D.WakeUp();
		canShoot = true;
	}
}
