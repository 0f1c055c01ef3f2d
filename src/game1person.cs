/*
 * Runs single-player shooting with tunable force. Each Update reads two sliders into fuerzaRed and
 * redY and shows their values. LateUpdate records where the mouse is pressed and released, and the
 * release starts tirar. tirar applies an impulse from the drag divided by the product of the two
 * slider values, then allows shooting again after two seconds. The remaining methods load scenes
 * or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class game1person : MonoBehaviour
{
	public Rigidbody bola3D;
	public Vector3 mousePos1;
	public Vector3 mousePos2;
	public Vector3 mousePosDIF;
	public Slider sliderF;
	public Slider sliderRedY;
	public Text textForce;
	public Text textRedY;
	public bool canShoot;
	public float fuerzaRed;
	public GameObject lineRenObj;
	public LineRenderer lineaDedo;
	public float redY;
	public Vector3 posLine1;
	public Vector3 posLine2;
	public bool showLine;
	public Vector2 touchDeltaPosition;
	public int qualitySet;
	
	virtual public void Start()
	{
		showLine = false;
		mousePos1 = Vector3.zero;
		mousePos2 = Vector3.zero;
		canShoot = true;
		bola3D = GetComponent<Rigidbody>();
		lineaDedo = lineRenObj.GetComponent<LineRenderer>();
	}
	
	virtual public void Update()
	{
		fuerzaRed = sliderF.value;
		redY = sliderRedY.value;
		textForce.text = @"Red. Force: " + fuerzaRed;
		textRedY.text = @"Red. yForce: " + redY;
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
				StartCoroutine(tirar());
			}
		}
	}
	
	virtual public IEnumerator tirar()
	{
		showLine = false;
		// Press minus release, the reverse of the order in game.tirar.
		mousePosDIF = mousePos1 - mousePos2;
		canShoot = false;
		// The drag's y feeds both the x force and the negated y force, and its x feeds z. Example:
		// fuerzaRed 2, redY 5, press (100,100), release (140,40) give mousePosDIF (-40,60,0) and
		// force (6,-6,4).
		bola3D.AddForce(new Vector3(mousePosDIF.y / (fuerzaRed * redY), -mousePosDIF.y / (fuerzaRed * redY), -(mousePosDIF.x / (fuerzaRed * redY))), ForceMode.Impulse);
		yield return new WaitForSeconds(2);
		canShoot = true;
	}
	
	virtual public void showTexts()
	{
	}
	
	virtual public void salirJuego()
	{
		Application.Quit();
	}
	
	virtual public void reloadGame()
	{
		Application.LoadLevel("basketGame");
	}
	
	virtual public void load1person()
	{
		Application.LoadLevel("game1person");
	}
	
	virtual public IEnumerator tirarAndroid()
	{
		canShoot = false;
		bola3D.AddForce(new Vector3((-touchDeltaPosition.x / fuerzaRed), (-touchDeltaPosition.y / fuerzaRed), 0), ForceMode.Impulse);
		yield return new WaitForSeconds(2);
		canShoot = true;
	}
}
