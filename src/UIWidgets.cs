using System;
using UnityEngine;

/// <summary>
/// The game's input field.
/// </summary>
public class MyTextField : UITextField
{
}

/// <summary>
/// A text that counts down: while enabled it shows Format with the time left, once a second, until
/// the time is up.
/// </summary>
public class CountDownText : SpriteText
{
	public string Format = "{0}";
	public TimeSpan CountDownTime;
	bool countDownEnable;
	float lastTick;

	public bool CountDownEnable
	{
		get { return countDownEnable; }
		set
		{
			countDownEnable = value;
			lastTick = Time.realtimeSinceStartup;
			if (value)
			{
				ShowTime();
			}
		}
	}

	void Update()
	{
		if (countDownEnable && Time.realtimeSinceStartup - lastTick >= 1f)
		{
			lastTick += 1f;
			CountDownTime -= TimeSpan.FromSeconds(1);
			ShowTime();
		}
	}

	void ShowTime()
	{
		// A time already up (a crown never bought counts from 1900) stops the count and shows none.
		if (CountDownTime <= TimeSpan.Zero)
		{
			countDownEnable = false;
			Text = " ";
			return;
		}
		Text = string.Format(Format, DataAnalysis.GetCountDownShowText(CountDownTime));
	}
}

/// <summary>
/// A dog's stars: the first StarNum children are shown, the others hidden.
/// </summary>
public class UIDogsStar : MonoBehaviour
{
	public int StarNum
	{
		set
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(i < value);
			}
		}
	}
}

/// <summary>
/// The stars of a dog's trick.
/// </summary>
public class UIDogsStarIcon : UIDogsStar
{
}

/// <summary>
/// The member card's share item: the code to copy and the text to share.
/// </summary>
public class MyDogsShareItem : MonoBehaviour
{
	public string copyedCode;
	public string ShareNote;
}
