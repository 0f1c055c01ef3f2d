/*
 * Adds a LineRenderer at Start with a yellow-to-red additive material and 20 vertices, then each
 * frame lays the points out as a sine wave that scrolls with time.
 */
using UnityEngine;

[System.Serializable]
public class line2 : MonoBehaviour
{
	public Color c1;
	public Color c2;
	public int lengthOfLineRenderer;
	
	public line2()
	{
		c1 = Color.yellow;
		c2 = Color.red;
		lengthOfLineRenderer = 20;
	}
	
	virtual public void Start()
	{
		var lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.2f, 0.2f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	
	virtual public void Update()
	{
		var lineRenderer = GetComponent<LineRenderer>();
		for (var i = 0; i < lengthOfLineRenderer; i++)
		{
			// Points are 0.5 units apart in x, and y = sin(i + time) stays between -1 and 1.
			var pos = new Vector3(i * 0.5f, Mathf.Sin(i + Time.time), 0);
			lineRenderer.SetPosition(i, pos);
		}
	}
}
