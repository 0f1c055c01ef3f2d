/*
 * Acts as a coin toss for who serves. Start picks playerSaca, and Update spins the object for
 * three seconds and then sets finVueltas. The coroutine started from each Update then turns the
 * coin to the chosen side and waits one second. It then places and activates the ball at that
 * player's spawn, sets game.turno to 1 or 2, and destroys the coin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class moneda : MonoBehaviour
{
	public int fuerzaRot;
	public int playerSaca;
	public bool finVueltas;
	public GameObject peloto;
	public Transform spawn1;
	public Transform spawn2;
	public game gameScript;
	
	virtual public void Start()
	{
		playerSaca = Mathf.FloorToInt(Random.value * 2);
	}
	
	virtual public void Update()
	{
		// Spins for the first three seconds after the scene loads, then marks the spin finished.
		if (Time.timeSinceLevelLoad < 3)
		{
			transform.Rotate(fuerzaRot * Vector3.up * Time.deltaTime);
			finVueltas = false;
		}
		else
		{
			if (Time.timeSinceLevelLoad > 3)
			{
				finVueltas = true;
			}
		}
		StartCoroutine(terminarMoneda());
	}
	
	virtual public IEnumerator terminarMoneda()
	{
		if (finVueltas)
		{
			if (playerSaca == 0)
			{
				var rotation = transform.localEulerAngles;
				rotation.y = 180;
				transform.localEulerAngles = rotation;
				yield return new WaitForSeconds(1);
				peloto.transform.position = spawn1.position;
				peloto.SetActive(true);
				gameScript.turno = 1;
				Destroy(gameObject);
			}
			else
			{
				if (playerSaca == 1)
				{
					var rotation = transform.localEulerAngles;
					rotation.y = 0;
					transform.localEulerAngles = rotation;
					yield return new WaitForSeconds(1);
					peloto.transform.position = spawn2.position;
					peloto.SetActive(true);
					gameScript.turno = 2;
					Destroy(gameObject);
				}
			}
		}
	}
}
