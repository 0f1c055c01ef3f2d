/*
 * Keeps two scores and shows them each frame. A visitor point needs the ball to enter trigger
 * canasta11 and then canasta12; a local point needs canasta21 and then canasta22. A score shows
 * dunkImage. Two seconds after any trigger, the image hides and both pending checks clear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class scoresControl : MonoBehaviour
{
	public int scoresL;
	public int scoresV;
	public Text textLocal;
	public Text textVisit;
	public GameObject dunkImage;
	public bool check11;
	public bool check12;
	public bool check21;
	public bool check22;
	
	virtual public void Start()
	{
		dunkImage.SetActive(false);
		check11 = false;
		check12 = false;
		check21 = false;
		check22 = false;
	}
	
	virtual public void Update()
	{
		textLocal.text = scoresL.ToString();
		textVisit.text = scoresV.ToString();
	}
	
	virtual public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "canasta11")
		{
			check11 = true;
		}
		if (other.gameObject.name == "canasta21")
		{
			check21 = true;
		}
		if (check11 && (other.gameObject.name == "canasta12"))
		{
			check11 = false;
			scoresV++;
			dunkImage.SetActive(true);
		}
		if (check21 && (other.gameObject.name == "canasta22"))
		{
			check21 = false;
			scoresL++;
			dunkImage.SetActive(true);
		}
		yield return new WaitForSeconds(2);
		dunkImage.SetActive(false);
		check11 = false;
		check21 = false;
	}
}
