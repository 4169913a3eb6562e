/*
 * Checks the daily bonus against the streak and last day stored in PlayerPrefs. Yesterday's visit
 * advances the streak, any other gap restarts it, the same day pays nothing, and the fifth day
 * shows the chest and stores -1 to restart. The payout, sound and animations are checked after
 * Run. It also checks the mission bar's lock and unlock display.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MoneyTests : SceneTest
{
	static int Today { get { return DateTime.Now.DayOfYear; } }

	/// <summary>
	/// Five sprite renderers, named with the suffixes 0 to 4.
	/// </summary>
	static SpriteRenderer[] Renderers(string name)
	{
		return Enumerable.Range(0, 5).Select(i => new GameObject(name + i).AddComponent<SpriteRenderer>()).ToArray();
	}

	/// <summary>The daily bonus, opened with the stored streak and last day of a visit.</summary>
	static DailyBouns Bonus(int stored, int lastDay)
	{
		PlayerPrefs.SetInt("DailyBouns", stored);
		PlayerPrefs.SetInt("NowDay", lastDay);
		return Make<DailyBouns>(b =>
		{
			// The close button starts at zero scale. The tests expect it to grow to full size.
			b.closeButton = new GameObject("close") { transform = { localScale = Vector3.zero } };
			b.moneys = new[] { 10, 20, 30, 40, 50 };
			b.days = Renderers("day");
			b.yess = Renderers("yes");
			b.addmoneys = Renderers("coins");
			b.finalBox = Renderers("box")[0];
			b.today = new Sprite();
			b.finalBoxsprite = new Sprite();
			b.finalMoney = new Sprite();
		});
	}

	[Fact]
	public void DailyBonusAdvancesTheStreakAfterYesterdaysVisitAndPaysTheDay()
	{
		DailyBouns bonus = Bonus(1, Today - 1);
		Host.Frame(0.02f);
		// Streak 1 with a visit yesterday gives t = 2. It is stored, and today becomes the last
		// day.
		Assert.Equal((2, 2, Today), (bonus.t, PlayerPrefs.GetInt("DailyBouns"), PlayerPrefs.GetInt("NowDay")));
		Assert.Same(bonus.today, bonus.days[2].sprite);
		// Only the coins for day 2 are shown.
		Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.one }, bonus.addmoneys.Take(3).Select(m => m.transform.localScale));
		Run(1.1f);
		// Pays moneys[2] = 30 and plays the "buy" clip.
		Assert.Equal(30, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("buy", Main.Sington().GetComponent<AudioSource>().clip.name);
		Run(2f);
		// After about 3 s the shown coins have risen to y 0.22 and faded to alpha 0.
		Near(new Vector3(0, 0.22f), bonus.addmoneys[2].transform.localPosition);
		Assert.Equal(0, bonus.addmoneys[2].color.a);
		Near(Vector3.one, bonus.closeButton.transform.localScale);
		Assert.NotSame(bonus.finalBoxsprite, bonus.finalBox.sprite);
	}

	[Fact]
	public void DailyBonusRestartsTheStreakAfterAnyOtherGap()
	{
		DailyBouns bonus = Bonus(3, Today - 2);
		Run(1.1f);
		// A gap of two days restarts at t = 0 and pays moneys[0] = 10.
		Assert.Equal((0, 0, Today), (bonus.t, PlayerPrefs.GetInt("DailyBouns"), PlayerPrefs.GetInt("NowDay")));
		Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void DailyBonusOpenedAgainTheSameDayKeepsTheStreakAndPaysNothing()
	{
		DailyBouns bonus = Bonus(2, Today);
		Host.Frame(0.02f);
		DailyBouns fifth = Bonus(-1, Today);
		Run(1.1f);
		// The same day keeps t = 2. A stored -1 with today's date gives t = 4, and neither visit
		// pays anything.
		Assert.Equal((2, 4, -1, Today), (bonus.t, fifth.t, PlayerPrefs.GetInt("DailyBouns"), PlayerPrefs.GetInt("NowDay")));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void DailyBonusShowsTheChestOnTheFifthDayAndRestartsTheCycle()
	{
		DailyBouns bonus = Bonus(3, Today - 1);
		Run(1.1f);
		// Streak 3 after yesterday gives t = 4, the last of five days. It stores -1, shows both
		// chest sprites and pays moneys[4] = 50.
		Assert.Equal((4, -1), (bonus.t, PlayerPrefs.GetInt("DailyBouns")));
		Assert.Same(bonus.finalBoxsprite, bonus.finalBox.sprite);
		Assert.Same(bonus.finalMoney, bonus.addmoneys[4].sprite);
		Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void MissionBarShowsItsLockAndPopsWhenUnlocked()
	{
		var bar = Make<MissionBar>(m =>
		{
			m.top = new GameObject("top").AddComponent<SpriteRenderer>();
			m.unlock = new Sprite();
			m.loc = new Sprite();
			m.yes = new GameObject("yes").transform;
			m.coin = new GameObject("coin").transform;
		});
		bar.SetLock();
		Assert.Same(bar.loc, bar.top.sprite);
		Near(Vector3.zero, bar.yes.localScale);
		// When locked, the check mark is hidden and the coin sits at y 0.
		Near(new Vector3(1.88f, 0, -0.1f), bar.coin.localPosition);
		bar.SetToUnlock();
		Assert.Same(bar.unlock, bar.top.sprite);
		Near(Vector3.one, bar.yes.localScale);
		// Unlocking shows the check mark, raises the coin by 0.09 and plays "missionunlock".
		Near(new Vector3(1.88f, 0.09f, -0.1f), bar.coin.localPosition);
		AudioSource sound = Main.Sington().GetComponent<AudioSource>();
		Assert.True(sound.isPlaying && sound.clip.name == "missionunlock");
		Run(0.1f);
		// After 0.1 s the bar has popped to about 1.1 in scale. By 0.22 s it is back to 1.
		Assert.InRange(bar.transform.localScale.x, 1.09f, 1.1f);
		Run(0.12f);
		Near(Vector3.one, bar.transform.localScale);
	}
}
