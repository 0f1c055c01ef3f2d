/*
 * Draws a touch trail. When a touch begins, AddPoint repeats every 0.05 seconds, each time
 * appending the mouse position projected 10 units in front of the main camera. Update copies the
 * point array into the LineRenderer. With no touch, the repeating call is cancelled and the trail
 * is cleared.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(LineRenderer))]
public class lineRen : MonoBehaviour
{
	public LineRenderer lineRenderer;
	public Vector3[] myPoints;
	
	virtual public void Start()
	{
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetWidth(0.4f, 0.4f);
	}
	
	virtual public void Update()
	{
		if (myPoints != null)
		{
			lineRenderer.SetVertexCount(myPoints.Length);
			for (var i = 0; i < myPoints.Length; i++)
			{
				lineRenderer.SetPosition(i, myPoints[i]);
			}
		}
		else
		{
			lineRenderer.SetVertexCount(0);
		}
		if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				InvokeRepeating("AddPoint", 0.05f, 0.05f);
			}
		}
		else
		{
			CancelInvoke();
			myPoints = null;
		}
	}
	
	virtual public void AddPoint()
	{
		Vector3[] newPoints;
		int i = 0;
		if (myPoints == null)
		{
			newPoints = new Vector3[1];
		}
		else
		{
			newPoints = new Vector3[myPoints.Length + 1];
			for(i = 0; i < myPoints.Length; i++)
			{
				newPoints[i] = myPoints[i];
			}
		}
		
		var mousePosTouch = Input.mousePosition;
		mousePosTouch.z = 10;
		// i ends at the old length, or 0 for an empty trail, so the new point fills the last slot.
		newPoints[i] = Camera.main.ScreenToWorldPoint(mousePosTouch);
		myPoints = newPoints;
	}
}
