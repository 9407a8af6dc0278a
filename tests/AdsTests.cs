/*
 * Checks the ad settings fetch and the ad caller against a local settings server that is started
 * for each test. The constructor copies the shipped settings file, adds two extra rows, starts the
 * server on a port chosen by the system and points http_proxy at it, so the fetch that Play starts
 * in scene 0 reaches that server. Dispose undoes all three steps. Tests read the stored prefs
 * through Settings and filter ad output through Shown, noting the output length first so that only
 * later lines count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// Jobs 29 (ad settings) and 30 (ads); each test runs with the ad settings server up in-process.
public class AdsTests : IDisposable
{
	/// <summary>
	/// Temporary copy of the settings data that the server serves; Dispose deletes it.
	/// </summary>
	readonly string data = Path.GetTempFileName();
	readonly TcpListener server;

	public AdsTests()
	{
		// Adds a row for game FEW with only two fields and one for NAN with a non-number in its
		// second field, which the short-reply and format tests ask for.
		File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "adsettings.txt")) + "\nexamplegames FEW 5,4\nexamplegames NAN 1,x,2,3,4\n");
		// Port 0 lets the system pick a free port, which the next line reads back from
		// LocalEndpoint.
		server = Server.Start(0, data);
		// Set before any Play is built, so Play's fallback to a closed port does not apply.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
	}

	public void Dispose()
	{
		server.Stop();
		// Cleared so that a later test class without a server falls back to Play's closed port.
		Environment.SetEnvironmentVariable("http_proxy", null);
		File.Delete(data);
	}

	static string Settings()
	{
		// The order matches the five fields of a reply, so "1,3,2,4,6" means launch 1, pause 3,
		// game over 2, level clear 4 and reward 6.
		return string.Join(",", new[] { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" }.Select(k => PlayerPrefs.GetString(k)));
	}

	// The ads shown, the analytics events and "No ad here" printed since `from`, shortened.
	static string Shown(Play p, int from)
	{
		// For example "Chartboost: interstitial shown at Default" becomes "Chartboost:
		// interstitial", and an analytics line loses its "Analytics: event Ad Package / " prefix
		// and its trailing " / 1".
		return string.Join("|", p.Out.Substring(from).Split('\n').Where(l => Regex.IsMatch(l, "shown|event|No ad"))
			.Select(l => Regex.Replace(l.Trim(), "Analytics: event Ad Package / | / 1$| shown.*", "")));
	}

	[Fact]
	public void SceneZeroStoresAndLogsTheFetchedSettings()
	{
		// Only scene 0 runs here, and 0.1 s is enough for the fetch to finish and store all five
		// values.
		using (Play p = new Play("wait 0.1"))
		{
			Assert.Equal("1,3,2,4,6", Settings());
			foreach (string s in new[] { "Connection Successful!", "On Launch = Admob", "On Pause = Chartboost Interstitial", "On Game Over = Heyzap Interstitial", "On Level Clear = Heyzap Video", "Reward Video = Chartboost Reward" })
				Assert.Contains(s, p.Out);
		}
	}

	[Theory]
	[InlineData("XX", false)]
	[InlineData("AS", true)]
	public void UnknownGameOrNoServerKeepsTheDefaults(string game, bool noServer)
	{
		// With the server stopped, http_proxy still names its port, so the fetch fails just as it
		// does for an unknown game.
		if (noServer) server.Stop();
		using (Play p = new Play("set AdSettings dataFetchScript.gameAbbrev " + game, "wait 0.1"))
		{
			Assert.Contains("Connection Failed!", p.Out);
			Assert.DoesNotContain("Successful", p.Out);
			Assert.Equal("1,1,3,2,7", Settings());
			Assert.Contains("Reward Video = Heyzap Reward", p.Out);
		}
	}

	[Fact]
	public void PostSendsAFormAndStoresTheReply()
	{
		// Posts form fields to game AS2's address; its reply is stored over the values fetched at
		// start.
		using (Play p = new Play("wait 0.1", "call DB DB.POST http://www.adsettings.example/getdata/examplegames.php?ID=AS2 player=1&level=2", "wait 0.05"))
		{
			Assert.Equal("3,3,3,3,7", Settings());
			Assert.Contains("On Launch = Chartboost Interstitial", p.Out);
			// Polls for up to 5 s for the server's request log line; SpinUntil returns false on
			// timeout, which fails the assert.
			Assert.True(SpinWait.SpinUntil(() => p.Out.Contains("POST /getdata/examplegames.php?ID=AS2 -> 200"), 5000));
		}
	}

	[Fact]
	public void AReplyOfFewerThanFiveFieldsStoresOnlyTheFieldsItHas()
	{
		using (Play p = new Play("set AdSettings dataFetchScript.gameAbbrev FEW", "wait 0.1"))
		{
			// The reply "5,4" overwrites launch and pause, and the last three keep their defaults
			// 3, 2 and 7. The IndexOutOfRangeException is printed and no connection message
			// appears at all.
			Assert.Equal("5,4,3,2,7", Settings());
			Assert.Contains("IndexOutOfRangeException", p.Out);
			Assert.DoesNotContain("Connection", p.Out);
		}
	}

	[Fact]
	public void AReplyThatIsNotANumberIsStoredButItsAdThrows()
	{
		using (Play p = new Play("set AdSettings dataFetchScript.gameAbbrev NAN", "wait 0.1", "pref Pause 1", "wait 0.02"))
		{
			// The non-number is stored as text, and only reading it when the pause ad is raised
			// throws.
			Assert.Equal("1,x,2,3,4", Settings());
			Assert.Contains("On Launch = Admob", p.Out);
			Assert.DoesNotContain("On Pause", p.Out);
			Assert.Contains("FormatException", p.Out);
			Assert.Contains("(AdCallerScript.Update)", p.Out);
		}
	}

	[Fact]
	public void LaunchAdShowsTwoSecondsAfterStart()
	{
		// Just under the two-second delay of the launch ad.
		using (Play p = new Play("wait 1.9"))
		{
			Assert.DoesNotContain("launch ad", p.Out);
			p.Do("wait 0.2");
			Assert.Contains("Calling the launch ad", p.Out);
			Assert.Contains("AdMob: interstitial admob-interstitial-unit shown", p.Out);
		}
	}

	// AdMob's unit id is emptied; Heyzap, filled in a first run, gets an empty id, so each Heyzap kind
	// has one ad left; Chartboost's interstitial is cached again after each show.
	[Theory]
	[InlineData("0", "No ad here|No ad here|No ad here")]
	[InlineData("1", "Chartboost: interstitial|Chartboost: interstitial|Chartboost: interstitial")]
	[InlineData("2", "Heyzap: interstitial|Chartboost: interstitial|Chartboost: interstitial")]
	[InlineData("3", "Chartboost: interstitial|Chartboost: interstitial|Chartboost: interstitial")]
	[InlineData("4", "Heyzap: video|Unity Ads: video|Chartboost: interstitial")]
	[InlineData("5", "Unity Ads: video|Heyzap: video|Chartboost: interstitial")]
	[InlineData("6", "Chartboost: rewarded video|Heyzap: incentivized video|Chartboost Reward / Heyzap Missed")]
	[InlineData("7", "Heyzap: incentivized video|Chartboost: rewarded video|Heyzap Reward / Chartboost Missed")]
	[InlineData("8", "Exceptions / Default Value|Chartboost: interstitial|Exceptions / Default Value|Chartboost: interstitial|Exceptions / Default Value|Chartboost: interstitial")]
	public void EachNetworkNumberTriesItsNetworksInTheWrittenOrder(string network, string shown)
	{
		// Scene 0 is loaded again after the first fetch with both ids emptied, so the rerun sets
		// up those networks with empty ids.
		using (Play p = new Play("wait 0.1", "load 0", "set SDK InitializeSDK.AdmobInter \"\"", "set SDK InitializeSDK.HeyzapID \"\"", "wait 0.1"))
		{
			// Overrides the fetched pause value once the fetch is done, so the rows differ only in
			// this value.
			PlayerPrefs.SetString("onPause", network);
			int from = p.Out.Length;
			// Three pause requests, each given one 0.02 s wait for its ad to show.
			p.Do("pref Pause 1", "wait 0.02", "pref Pause 1", "wait 0.02", "pref Pause 1", "wait 0.02");
			Assert.Equal(shown, Shown(p, from));
		}
	}

	[Fact]
	public void FlagsRaisedInOneFrameEachShowTheirAdOnce()
	{
		using (Play p = new Play("wait 0.1"))
		{
			int from = p.Out.Length;
			// All three flags are set before any frame runs, and each ad appears once, in the
			// order pause, game over, level clear.
			p.Do("pref Pause 1", "pref GameOver 1", "pref LevelClear 1", "wait 0.02", "wait 0.1");
			Assert.Equal("Chartboost: interstitial|Heyzap: interstitial|Heyzap: video", Shown(p, from));
		}
	}

	[Fact]
	public void RewardVideoShowsWhileIsRewardVideoSaysOneIsReady()
	{
		const string Ready = "call Ads AdCallerScript.isRewardVideo";
		// Each Ready call prints True or False, checked before and after each of the two reward
		// requests.
		using (Play p = new Play("wait 0.1", Ready, "pref RewardVideo 1", "wait 0.02", Ready, "pref RewardVideo 1", "wait 0.02", Ready))
		{
			// Keeps only the printed booleans and the reward video shows, in the order they were
			// printed.
			string said = string.Join("|", p.Out.Split('\n').Select(l => l.Trim()).Where(l => l == "True" || l == "False" || l.Contains("video shown")));
			Assert.Equal("True|Chartboost: rewarded video shown at Default|True|Heyzap: incentivized video shown at default|False", said);
		}
	}

	[Fact]
	public void BannerShowsAtItsPositionUntilDestroyed()
	{
		using (Play p = new Play("set Ads AdCallerScript.intendedAdPosition Top", "wait 0.02"))
		{
			Assert.Contains("AdMob: banner admob-banner-unit (Banner) shown at Top", p.Out);
			Assert.DoesNotContain("removed", p.Out);
			p.Do("call Ads AdCallerScript.destroyBanner");
			// The removal line must be the last thing printed.
			Assert.EndsWith("AdMob: banner removed", p.Out.TrimEnd());
		}
	}
}
