/*
 * Drives the crash and level-clear sequence each frame from CarMain1's static state and the
 * "crashed" and "clear" PlayerPrefs strings. The splash object is shown only while driving forward
 * and not crashed. On the first crashed frame, speedcount is compared once against a threshold
 * that depends on reverse_bool, which picks a fast or slow slide. From then on the object moves
 * along local Z at that rate while the "flip" animation plays. While crashed, the driving controls
 * are hidden; on clear, the victory object is shown and the controls and other tagged objects are
 * hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class animation : MonoBehaviour
{
	private GameObject reverse;

	private GameObject acelerator;

	private GameObject right;

	private GameObject left;

	private GameObject simple;

	private GameObject navigation1;

	private GameObject animated;

	/// <summary>
	/// At most one of less and greater is true. Neither is set until a crashed frame picks a slide.
	/// </summary>
	private bool less;

	private bool greater;

	private bool canPickSlide;

	public GameObject victory;

	public GameObject splash;

	private GameObject watereffect;

	/// <summary>
	/// canPickSlide allows a single pick of less or greater; the first crashed frame sets it false.
	/// </summary>
	public virtual void Start()
	{
		canPickSlide = true;
	}

	public virtual void Update()
	{
		if (!CarMain1.reverse_bool)
		{
			if (PlayerPrefs.GetString("crashed") != "true")
			{
				splash.SetActive(true);
			}
			else
			{
				splash.SetActive(false);
			}
			// Going forward the threshold is 30: a speedcount of 30 or more picks the fast slide,
			// and 29 or less picks the slow one.
			if (canPickSlide && PlayerPrefs.GetString("crashed") == "true")
			{
				if (CarMain1.speedcount >= 30)
				{
					less = false;
					greater = true;
					canPickSlide = false;
				}
				if (CarMain1.speedcount < 30)
				{
					less = true;
					greater = false;
					canPickSlide = false;
				}
			}
		}
		if (CarMain1.reverse_bool)
		{
			splash.SetActive(false);
			// In reverse the threshold is 13: a speedcount of 13 picks greater, and 12 picks less.
			if (canPickSlide && PlayerPrefs.GetString("crashed") == "true")
			{
				if (CarMain1.speedcount >= 13)
				{
					less = false;
					greater = true;
					canPickSlide = false;
				}
				if (CarMain1.speedcount < 13)
				{
					less = true;
					greater = false;
					canPickSlide = false;
				}
			}
		}
		// Once picked, the slide repeats every frame with no end condition. Its direction is
		// re-read from reverse_bool each frame, so it can flip after the pick.
		if (greater)
		{
			less = false;
			if (CarMain1.reverse_bool)
			{
				transform.Translate(0f, 0f, -Time.deltaTime * 10f);
				animation.Play("flip", PlayMode.StopAll);
			}
			else
			{
				transform.Translate(0f, 0f, Time.deltaTime * 10f);
				animation.Play("flip", PlayMode.StopAll);
			}
		}
		if (less)
		{
			greater = false;
			if (CarMain1.reverse_bool)
			{
				transform.Translate(0f, 0f, -Time.deltaTime * 2f);
				animation.Play("flip", PlayMode.StopAll);
			}
			else
			{
				transform.Translate(0f, 0f, Time.deltaTime * 2f);
				animation.Play("flip", PlayMode.StopAll);
			}
		}
		// While crashed, the driving controls are looked up by tag and hidden. A hidden object is no
		// longer found by its tag, so each one found is kept.
		if (PlayerPrefs.GetString("crashed") == "true")
		{
			acelerator ??= GameObject.FindGameObjectWithTag("acelerator");
			reverse ??= GameObject.FindGameObjectWithTag("reverse");
			right ??= GameObject.FindGameObjectWithTag("right");
			left ??= GameObject.FindGameObjectWithTag("left");
			acelerator.SetActive(false);
			reverse.SetActive(false);
			right.SetActive(false);
			left.SetActive(false);
		}
		// References cached while crashed are reused here, because each ??= only searches for
		// fields that are still null. The animated field is searched again on every clear frame.
		if (PlayerPrefs.GetString("clear") == "true")
		{
			victory.SetActive(true);
			acelerator ??= GameObject.FindGameObjectWithTag("acelerator");
			reverse ??= GameObject.FindGameObjectWithTag("reverse");
			right ??= GameObject.FindGameObjectWithTag("right");
			left ??= GameObject.FindGameObjectWithTag("left");
			simple ??= GameObject.FindGameObjectWithTag("simple");
			animated = GameObject.FindGameObjectWithTag("animated");
			watereffect ??= GameObject.FindGameObjectWithTag("watereffect");
			navigation1 ??= GameObject.FindGameObjectWithTag("navigation");
			acelerator.SetActive(false);
			reverse.SetActive(false);
			right.SetActive(false);
			left.SetActive(false);
			simple.SetActive(false);
			navigation1.SetActive(false);
			watereffect.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
