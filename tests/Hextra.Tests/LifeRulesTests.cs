/*
 * Checks the life rules kept by PlayerPrefsManager, starting each test from a reset host. The
 * rules covered are the cap on lives, the refill clock and the notification delay that a loss
 * starts, the floor at zero, and infinite life.
 */
using System;
using System.Globalization;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class LifeRulesTests
{
	/// <summary>
	/// The expected counts and delays below are all derived from these two values: 5 initial lives
	/// and an 1800 s refill period.
	/// </summary>
	public LifeRulesTests()
	{
		UnityHost.Reset();
		UnityHost.Echo = false;
		PlayerPrefsManager.SetInitLife(5);
		PlayerPrefsManager.SetRefillSeconds(1800);
	}

	[Fact]
	public void SetLifeCapsAtMaxLife()
	{
		PlayerPrefsManager.SetBonusLife(1);
		// With 5 initial lives and 1 bonus life the maximum is 6, so a request for 9 reads back as
		// 6.
		PlayerPrefsManager.SetLife(9);
		Assert.Equal(6, PlayerPrefsManager.GetLife());
	}

	[Fact]
	public void LosingFromFullStartsTheRefillClockAndSchedulesTheNotification()
	{
		PlayerPrefsManager.SetLife(5);
		PlayerPrefsManager.LoseLife(1);
		Assert.Equal(4, PlayerPrefsManager.GetLife());
		var started = DateTime.Parse(PlayerPrefsManager.GetRefillTime(), CultureInfo.InvariantCulture);
		Assert.True((DateTime.Now - started).TotalSeconds < 5);
		// One life is missing from full, so the delay is one period, 1800 s; the range allows for
		// seconds passing during the test.
		Assert.InRange(NotificationManager.Pending.Delay.TotalSeconds, 1795, 1800);

		PlayerPrefsManager.SetRefillTime(DateTime.Now.AddSeconds(-600).ToString(CultureInfo.InvariantCulture));
		PlayerPrefsManager.LoseLife(1);
		Assert.Equal(3, PlayerPrefsManager.GetLife());
		// Not from full: the clock keeps its start; two missing lives, 600 s already gone.
		Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefsManager.GetRefillTime(), CultureInfo.InvariantCulture)).TotalSeconds >= 599);
		// Two missing lives need 2 × 1800 = 3600 s, less the 600 s already gone, which gives 3000
		// s.
		Assert.InRange(NotificationManager.Pending.Delay.TotalSeconds, 2995, 3000);
		Assert.Equal(LanguageScript.NotificationMessage, NotificationManager.Pending.Message);
	}

	[Fact]
	public void LivesNeverGoBelowZero()
	{
		PlayerPrefsManager.SetLife(1);
		PlayerPrefsManager.SetRefillTime(DateTime.Now.ToString(CultureInfo.InvariantCulture));
		PlayerPrefsManager.LoseLife(3);
		Assert.Equal(0, PlayerPrefsManager.GetLife());
	}

	[Fact]
	public void InfiniteLifeLosesNothing()
	{
		// Clearing any pending notification first means the null check at the end reflects only
		// this test's loss.
		NotificationManager.Cancel();
		PlayerPrefsManager.SetInfiniteLife(1);
		PlayerPrefsManager.SetLife(5);
		PlayerPrefsManager.LoseLife(1);
		Assert.Equal(5, PlayerPrefsManager.GetLife());
		Assert.Equal("", PlayerPrefsManager.GetRefillTime());
		Assert.Null(NotificationManager.Pending);
	}
}
