/*
 * Spins a texture at the centre of the screen. Update adds 10 degrees every fifth frame and wraps
 * at 360, and OnGUI rotates the GUI about the screen centre before drawing.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
	public Texture load;

	public float rotAngle;

	public Vector2 pivotPoint;

	public virtual void Start()
	{
		rotAngle = 0f;
		Debug.Log("tester");
	}

	public virtual void Update()
	{
		if (rotAngle >= 360f)
		{
			rotAngle = 0f;
		}
		if (Time.frameCount % 5 == 0)
		{
			rotAngle += 10f;
		}
	}

	public virtual void OnGUI()
	{
		pivotPoint = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		GUIUtility.RotateAroundPivot(-rotAngle, pivotPoint);
		// The rectangle is 10% of the screen width by 19.4% of the height, centred by subtracting
		// half of each size from the midpoint.
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * 0.1f * 0.5f, Screen.height / 2 - Screen.height * 0.194f * 0.5f, Screen.width * 0.1f, Screen.height * 0.194f), load);
	}

	public virtual void Main()
	{
	}
}
