/*
 * Runs a five-day login bonus. On start it updates a streak index kept in PlayerPrefs along with
 * the last day of the year seen, highlights today's slot and ticks the earlier days. One second
 * later it pays that day's coins unless already paid today, then animates the reward and the close
 * button.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class DailyBouns : MonoBehaviour {

	public GameObject closeButton;

	public int[] moneys;

	public SpriteRenderer[] days;
	public SpriteRenderer[] yess;
	public SpriteRenderer[] addmoneys;
	public SpriteRenderer finalBox;

	public Sprite today;
	public Sprite finalBoxsprite;
	public Sprite finalMoney;

	public int t;
	bool sameDay;


	void Start()
	{
		FreashData();
	}

	void FreashData()
	{
		t = PlayerPrefs.GetInt("DailyBouns", -1);
		int lastday = PlayerPrefs.GetInt("NowDay", 0);

		// Only a gap of exactly one day of the year continues the streak; a same-day reopen keeps
		// it and pays nothing more, and longer gaps and the year wrap (e.g. 1 minus 365) reset t to 0.
		sameDay = DateTime.Now.DayOfYear == lastday;
		if (DateTime.Now.DayOfYear - lastday == 1) {	
			PlayerPrefs.SetInt ("NowDay", DateTime.Now.DayOfYear);
			t++;
			PlayerPrefs.SetInt("DailyBouns", t);

			if(t == 4)
			{
				// After day five, -1 is stored so the next consecutive day increments it to 0 and
				// the cycle restarts.
				PlayerPrefs.SetInt ("DailyBouns", -1);	
			}
		} else if (sameDay) {
			// The fifth day is stored as -1.
			if (t < 0) t = 4;
		} else {
			t = 0;
			PlayerPrefs.SetInt("DailyBouns", t);
			PlayerPrefs.SetInt ("NowDay", DateTime.Now.DayOfYear);
		}
			

		// t is between 0 and 4 here, so days, yess, addmoneys and moneys need at least five
		// entries.
		days [t].sprite = today;

		for(int i = 0; i < yess.Length; i++)
		{
			if(i < t)
			{
				yess[i].transform.localScale = Vector3.one;
				addmoneys[i].transform.localScale = Vector3.zero;
			}
		}

		Invoke ("ShowAddCoins", 1);
	}

	void Close()
	{
		UnityEngine.Object.Destroy (this.gameObject);
	}

	void ShowAddCoins()
	{
		if(t == 4)
		{
			finalBox.sprite = finalBoxsprite;
			addmoneys[t].sprite = finalMoney;
		}

		// A same-day reopen replays the animation without paying again.
		if (!sameDay)
			Main.Sington().ChangeCoin(moneys[t]);
		Main.Sington().Play2DSound ("buy", 1, 1, 0, 0);
		HOTween.To (addmoneys [t].transform, 1, new TweenParms ().Prop ("localPosition",addmoneys[t].transform.GetLocalPositionByChangePY(0.22f)).Ease(EaseType.EaseOutExpo));
		HOTween.To (addmoneys [t], 2, new TweenParms ().Prop ("color",new Color(1,1,1,0)).Ease(EaseType.Linear));

		HOTween.To (yess [t].transform, 1, new TweenParms ().Prop ("localScale",new Vector3 (1, 1, 1)).Ease(EaseType.EaseOutElastic));

		HOTween.To (closeButton.transform, 0.5f, new TweenParms ().Prop ("localScale",Vector3.one).Ease(EaseType.EaseOutExpo).Delay(0.5f));

	}

}
