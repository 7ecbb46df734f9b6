/*
 * Counts a successful park once the car has stayed on a "parking plane" for more than four
 * seconds. The stay counts only when the PlayerPrefs "checkpoints" value is "true"; otherwise a
 * warning texture shows for three seconds. A "Metal" collision sets the static crash flags and
 * crash prefs and shows the crash effect. OnGUI draws a progress bar that grows with timer.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckpointTracker : MonoBehaviour
{
	public float timer;

	public bool Parked;

	public Texture load;

	public GameObject animated1;

	public GameObject animated2;

	public GameObject animated3;

	[NonSerialized]
	public static bool clearbool;

	[NonSerialized]
	public static bool crashbool;

	public GameObject crasheffect;

	private bool points;

	public Texture showtex;

	public virtual void Start()
	{
		points = false;
		timer = 0;
	}

	public virtual void Update()
	{
		// This branch sets Parked to false, so the check below resets timer to 0 in the same
		// frame, and the success runs once per stay.
		if (timer > 4)
		{
			PlayerPrefs.SetString("clear", "true");
			CarMain1.totalparking++;
			crashbool = false;
			clearbool = true;
			Parked = false;
			// Only the first jetski pref equal to "true" activates its object.
			if (PlayerPrefs.GetString("jetski1") == "true")
			{
				animated1.SetActive(true);
			}
			else if (PlayerPrefs.GetString("jetski2") == "true")
			{
				animated2.SetActive(true);
			}
			else if (PlayerPrefs.GetString("jetski3") == "true")
			{
				animated3.SetActive(true);
			}
		}
		if (Parked)
		{
			timer += Time.deltaTime;
		}
		else if (!Parked)
		{
			timer = 0;
		}
	}

	public virtual void OnCollisionEnter(Collision obj)
	{
		if (obj.gameObject.tag == "parking plane")
		{
			if (PlayerPrefs.GetString("checkpoints") == "true")
			{
				Parked = true;
			}
			else
			{
				points = true;
				// Invoke calls deactive by name after three seconds, which hides the warning
				// texture.
				Invoke("deactive", 3f);
				print("please clear all check points");
			}
		}
		else if (obj.gameObject.tag == "crossed")
		{
			Parked = false;
		}
		if (obj.gameObject.tag == "Metal")
		{
			crashbool = true;
			clearbool = false;
			PlayerPrefs.SetInt("crashsound", 1);
			PlayerPrefs.SetString("crashed", "true");
			crasheffect.SetActive(true);
		}
	}

	public virtual void OnGUI()
	{
		if (points)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.3f, Screen.height * 0.1f), showtex);
		}
		// The width is Screen.width * timer / 12, so the bar reaches a third of the screen at the
		// four-second mark.
		GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.01f, Screen.width * timer / 12, Screen.height * 0.1f), load);
	}

	public virtual void deactive()
	{
		points = false;
	}
}
