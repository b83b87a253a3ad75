/*
 * Checks the saved-game helpers directly against PlayerPrefs: first-start defaults, beat times per
 * medal and difficulty, the progress percent and the language code read from LANG. Each test wipes
 * PlayerPrefs first so no earlier test's values leak in.
 */
using System;
using UnityEngine;
using Xunit;

public class GameStateTests
{
	[Fact]
	public void FirstStartGivesTheDefaultsOnce()
	{
		PlayerPrefs.DeleteAll();
		Level.FirstTime();
		// A fresh save starts with 5000 money, no truck (-1), map 1 open, steering option 0.5 and
		// Amateur difficulty (0).
		Assert.Equal((5000, -1, 1, 0.5f, 0), (Level.GetMoney(), Level.GetCar(), Level.GetUnlockedMap(1), Level.GetOptions(), Level.GetDifficulty()));
		Assert.Equal(0, Level.GetUnlockedMap(2));
		Level.SetMoney(120);
		Level.SetCar(3);
		// A second call must keep the values already saved rather than reset them.
		Level.FirstTime();
		Assert.Equal((120, 3), (Level.GetMoney(), Level.GetCar()));
	}

	[Fact]
	public void BeatTimeIsZeroUntilTheTrackHoldsAMedalThenTheGoldLimit()
	{
		PlayerPrefs.DeleteAll();
		Assert.Equal(0, Level.GetBeatTime(4));
		TrackMedals.SetMedalForTrack(4, 0);
		Assert.Equal(60, Level.GetBeatTime(4));
		Assert.Equal(0, Level.GetBeatTime(5));
	}

	[Fact]
	public void ProfessionalLimitsAreTenSecondsFaster()
	{
		PlayerPrefs.DeleteAll();
		Assert.Equal(new[] { 90, 75, 60 }, new[] { TrackTimes.GetTime(7, 0), TrackTimes.GetTime(7, 1), TrackTimes.GetTime(7, 2) });
		Level.SetDifficulty(1);
		Assert.Equal(new[] { 80, 65, 50 }, new[] { TrackTimes.GetTime(7, 0), TrackTimes.GetTime(7, 1), TrackTimes.GetTime(7, 2) });
		TrackMedals.SetMedalForTrack(7, 2);
		Assert.Equal(50, Level.GetBeatTime(7));
	}

	[Fact]
	public void ProgressIsThePercentOfTracksWithAMedal()
	{
		PlayerPrefs.DeleteAll();
		Assert.Equal(0, Level.GetProgress());
		for (int track = 1; track <= 12; track++)
			TrackMedals.SetMedalForTrack(track, track % 3);
		// Twelve tracks with a medal give 50 and thirteen give 54, which fits 24 tracks with the
		// percent rounded down (13 of 24 is 54.17).
		Assert.Equal(50, Level.GetProgress());
		TrackMedals.SetMedalForTrack(24, 0);
		Assert.Equal(54, Level.GetProgress());
	}

	[Fact]
	public void LanguageCodesFollowThePhoneWithEnglishForTheRest()
	{
		// LANG is shared by the whole process, so the old value is put back even when an assertion
		// fails.
		var before = Environment.GetEnvironmentVariable("LANG");
		try
		{
			foreach (var (lang, code) in new[] { ("en_GB", "eng"), ("ro_RO", "rom"), ("it_IT", "ita"), ("de_DE", "ger"), ("fr_FR", "fra"), ("ja_JP", "jap"), ("zh_CN", "chi"), ("ar_EG", "arb"), ("es_ES", "eng") })
			{
				Environment.SetEnvironmentVariable("LANG", lang + ".UTF-8");
				Assert.Equal(code, Level.GetLang());
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", before);
		}
	}
}
