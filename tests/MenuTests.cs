/*
 * Drives the main menu, scene 1, with clicks at screen fractions. The tests check what it draws,
 * which scene it loads, the prefs file, and the printed lines for ads, analytics, links and
 * boards. Shows looks for a drawn entry by its name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static bool Shows(string what)
	{
		// The trailing space keeps "Button menu[1]" from matching "Button menu[13]".
		return GUI.drawn.Any(d => d.StartsWith(what + " "));
	}

	[Fact]
	public void PlayPagesTheSeasonsOpensRoadAccidentAndLoadsItsFirstLevel()
	{
		using (Play p = Play.Scene(1))
		{
			int mark = p.Out.Length;
			// Play at (0.38, 0.44) opens the season pages and shows an interstitial ad.
			p.Do("click 0.38 0.44", "wait 0.1");
			Assert.True(Shows("Texture level_bg") && Shows("Button menu[13]"));
			Assert.Contains("Main play Button", p.Out.Substring(mark));
			Assert.Contains("AdMob: interstitial admob-interstitial-unit shown", p.Out.Substring(mark));
			// The right arrow at (0.91, 0.5) steps through pages 12, 10 and 13, ending back at the
			// start; the left arrow steps through them in reverse.
			foreach (string page in new[] { "12", "10", "13" })
			{
				p.Do("click 0.91 0.5");
				Assert.True(Shows("Button menu[" + page + "]"));
			}
			foreach (string page in new[] { "10", "12", "13" })
			{
				p.Do("click 0.1 0.5");
				Assert.True(Shows("Button menu[" + page + "]"));
			}
			// A click at the centre opens the road accident season card, menu[27].
			p.Do("click 0.5 0.5");
			Assert.True(Shows("Button menu[27]") && Shows("Texture main_bg"));
			Assert.False(Shows("Texture level_bg"));
			// Back at (0.08, 0.87) goes up one level each time: from the card to the seasons, then
			// from the seasons to the main menu.
			p.Do("click 0.08 0.87");
			Assert.True(Shows("Button menu[13]"));
			Assert.False(Shows("Button menu[27]"));
			p.Do("click 0.08 0.87");
			Assert.True(Shows("Button menu[2]"));
			Assert.False(Shows("Texture level_bg"));
			// Play, the card, then the first level button; only the loading texture is drawn while
			// scene 2 loads.
			p.Do("click 0.38 0.44", "click 0.5 0.5", "click 0.38 0.44");
			Assert.Equal(new[] { "Texture loading_tex at 0 0 size 1 1" }, GUI.drawn);
			Assert.Equal(2, Application.loadedLevel);
		}
	}

	/// <summary>
	/// With 3 levels cleared, the card right of the start opens and its level button at (0.58,
	/// 0.64) loads scene 8. With 7 cleared, the card to the left opens and (0.6, 0.44) loads scene
	/// 10.
	/// </summary>
	[Theory]
	[InlineData(3, "0.91", "12", "11", "0.58 0.64", 8)]
	[InlineData(7, "0.1", "10", "9", "0.6 0.44", 10)]
	public void ASeasonCardOpensOnlyOnceEnoughLevelsAreCleared(int cleared, string arrow, string locked, string open, string level, int scene)
	{
		// level_cleared starts one short of the need, so the card shows locked.
		using (Play p = Play.Scene(1, "pref level_cleared " + (cleared - 1), "click 0.38 0.44", "click " + arrow + " 0.5", "click 0.5 0.5"))
		{
			Assert.True(Shows("Texture level_bg") && Shows("Button menu[" + locked + "]"));
			// Raising the count while the page is open swaps in the open card within 0.1 s.
			p.Do("pref level_cleared " + cleared, "wait 0.1");
			Assert.True(Shows("Button menu[" + open + "]"));
			p.Do("click 0.5 0.5");
			Assert.False(Shows("Texture level_bg"));
			p.Do("click " + level);
			Assert.Equal(scene, Application.loadedLevel);
		}
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedAndHoldAfterARestart()
	{
		using (Play p = Play.Scene(1))
		{
			// The first run writes the default prefs, including the Done entry, with Sound and
			// Music both 1.
			Assert.Contains("Done\ts\taa", File.ReadAllText(p.prefsFile));
			Assert.Equal(1, PlayerPrefs.GetInt("Sound") & PlayerPrefs.GetInt("Music"));
			AudioListener ear = Play.Get<AudioListener>("Main Camera");
			AudioSource music = Play.Get<AudioSource>("Music");
			// (0.6, 0.44) opens settings; there (0.38, 0.51) toggles sound and (0.6, 0.51) toggles
			// music, and each change is saved at once.
			p.Do("click 0.6 0.44", "click 0.38 0.51");
			Assert.False(ear.enabled);
			Assert.Contains("Sound\ti\t0", File.ReadAllText(p.prefsFile));
			Assert.True(Shows("Button menu[24]"));
			p.Do("click 0.38 0.51");
			Assert.True(ear.enabled);
			Assert.Contains("Sound\ti\t1", File.ReadAllText(p.prefsFile));
			p.Do("click 0.6 0.51");
			Assert.False(music.enabled);
			Assert.Contains("Music\ti\t0", File.ReadAllText(p.prefsFile));
			p.Do("click 0.6 0.51");
			Assert.True(music.enabled);
			Assert.Contains("Music\ti\t1", File.ReadAllText(p.prefsFile));
			// Leaves both switched off before the restart.
			p.Do("click 0.38 0.51", "click 0.6 0.51", "click 0.08 0.87");
			Assert.True(Shows("Button menu[2]"));

			// A new Host on the same prefs file acts as a restart of the app, and the switches
			// must come back off.
			p.host = new Host(p.prefsFile);
			p.Do("wait 0.5", "load 1", "wait 0.1");
			Assert.False(Play.Get<AudioListener>("Main Camera").enabled);
			Assert.False(Play.Get<AudioSource>("Music").enabled);
			// Turns both back on, then restarts again.
			p.Do("click 0.6 0.44", "click 0.38 0.51", "click 0.6 0.51");
			p.host = new Host(p.prefsFile);
			p.Do("wait 0.5", "load 1", "wait 0.1");
			Assert.True(Play.Get<AudioListener>("Main Camera").enabled);
			Assert.True(Play.Get<AudioSource>("Music").enabled);
		}
	}

	[Fact]
	public void EscapeAsksBeforeQuittingNoReturnsYesQuitsAndSaves()
	{
		using (Play p = Play.Scene(1, "key Escape 0.1"))
		{
			// Escape shows the Yes and No pair in place of the main menu.
			Assert.True(Shows("Button menu[20]") && Shows("Button menu[21]"));
			Assert.False(Shows("Button menu[2]"));
			Assert.Contains("Main Menu / Exit Button", p.Out);
			// No at (0.6, 0.51) returns to the menu.
			p.Do("click 0.6 0.51");
			Assert.True(Shows("Button menu[2]"));
			Assert.False(Player.quit);
			// Yes at (0.38, 0.51) quits, saving the level_cleared value set just before.
			p.Do("key Escape 0.1", "pref level_cleared 5", "click 0.38 0.51");
			Assert.True(Player.quit);
			Assert.Contains("level_cleared\ti\t5", File.ReadAllText(p.prefsFile));
		}
	}

	[Fact]
	public void ShareAndMoreGamesOpenTheirPagesAndLogEvents()
	{
		using (Play p = Play.Scene(1))
		{
			int mark = p.Out.Length;
			// Share at (0.355, 0.64).
			p.Do("click 0.355 0.64");
			string share = p.Out.Substring(mark);
			Assert.Contains("Application.OpenURL: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.ambulance.simulator", share);
			Assert.Contains("Analytics: event Ambulance Simulator / Main Menu / Share Button", share);
			mark = p.Out.Length;
			// More games at (0.58, 0.64).
			p.Do("click 0.58 0.64");
			string more = p.Out.Substring(mark);
			Assert.Contains("Application.OpenURL: https://play.google.com/store/search?q=examplegamestudios&c=apps&hl=en", more);
			Assert.Contains("Analytics: event Ambulance Simulator / Main Menu /", more);
			Assert.True(Shows("Button menu[2]"));
		}
	}

	[Fact]
	public void LeaderboardAndAchievementsRaiseTheirFlagsForOneBoardEach()
	{
		// The leaderboard button at (0.73, 0.54) raises its pref flag.
		using (Play p = Play.Scene(1, "click 0.73 0.54"))
		{
			Assert.Equal(1, PlayerPrefs.GetInt("Leaderboard_bool"));
			p.Do("wait 0.2", "click 0.235 0.535");
			Assert.Equal(1, PlayerPrefs.GetInt("Achievement_bool"));
			p.Do("wait 0.2");
			// Within 0.2 s of being raised, each flag is cleared and its board shown exactly once.
			Assert.Equal(0, PlayerPrefs.GetInt("Leaderboard_bool") + PlayerPrefs.GetInt("Achievement_bool"));
			Assert.Single(p.Out.Split('\n'), l => l.StartsWith("Social: leaderboard shown"));
			Assert.Single(p.Out.Split('\n'), l => l.StartsWith("Social: achievements shown"));
		}
	}
}
