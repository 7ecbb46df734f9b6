/*
 * Runs the same four-second parking timer and crash handling as the checkpoint version, but with
 * no checkpoint requirement, and it also sets a success-sound pref. It loads an "addedtime"
 * texture from Resources and draws it while the static cleartime.timeadded_bool is set. Its static
 * clearbool and crashbool fields are separate from those on CheckpointTracker.
 */
using System;
using UnityEngine;

[Serializable]
public class ParkingTracker : MonoBehaviour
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

	public Texture Timeadded_tex;

	public virtual void Start()
	{
		Timeadded_tex = (Texture)Resources.Load("addedtime", typeof(Texture));
		// Clears the shared static flag at start so the time-added texture does not carry over
		// from an earlier scene.
		cleartime.timeadded_bool = false;
		timer = 0;
	}

	public virtual void Update()
	{
		// Parked is set to false here, so timer drops back to 0 in the same frame and this success
		// runs once per stay.
		if (timer > 4)
		{
			CarMain1.totalparking++;
			PlayerPrefs.SetInt("successsound", 1);
			PlayerPrefs.SetString("clear", "true");
			crashbool = false;
			clearbool = true;
			Parked = false;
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
			Parked = true;
		}
		else if (obj.gameObject.tag == "crossed")
		{
			Parked = false;
		}
		if (obj.gameObject.tag == "Metal")
		{
			PlayerPrefs.SetInt("crashsound", 1);
			crashbool = true;
			clearbool = false;
			PlayerPrefs.SetString("crashed", "true");
			crasheffect.SetActive(true);
		}
	}

	public virtual void OnGUI()
	{
		if (cleartime.timeadded_bool)
		{
			print("time addeeddd bool");
			GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.12f, Screen.width * 0.23f, Screen.height * 0.1f), Timeadded_tex);
		}
		// This bar sits lower than the checkpoint version's, at 20% of screen height, and its
		// width is likewise timer / 12 of the screen.
		GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * timer / 12, Screen.height * 0.1f), load);
	}
}
