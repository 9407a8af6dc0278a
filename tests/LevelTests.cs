/*
 * Plays level scenes through Play.Scene and checks the countdown, health and crashes, game over,
 * the pause and clear panels, the patient and hospital stops, the alarm, the guide arrow and the
 * stretcher animation. Commands move the bus into named triggers, click screen fractions or wait.
 * Results are read from static fields of timer, main_control and ArrowDirection, from PlayerPrefs,
 * from the GUI draw list and from the count of ad lines printed.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 7-15: a level (scenes 2-12) through the host's level scene.</summary>
public class LevelTests
{
	/// <summary>
	/// Patient moves the bus into the trigger named "patient site"; Touch is a short touch at
	/// (0.94, 0.4), which the alarm tests use.
	/// </summary>
	const string Patient = "enter Bus \"patient site\"", Touch = "touch 0.94 0.4 0.94 0.4 0.1";
	/// <summary>
	/// A full clear of scene 2: stay at the patient until the pick-up ends, drive into the
	/// hospital, then wait out the drop-off.
	/// </summary>
	static readonly string[] Clear = { Patient, "wait 12.2", "enter Bus hospital", "wait 5.4" };
	// The ads that the default settings name: pause Admob, game over Chartboost, level clear Heyzap.
	const string PauseAd = "Show Admob interstitial", OverAd = "Show Chartboost interstitial", ClearAd = "Show Heyzap interstitial";

	static timer Bus() { return Play.Get<timer>("Bus"); }
	static bool On(string name) { return Host.Find(name).activeSelf; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// s is used as a regex; the ad constants contain no special characters, so they match
	/// literally.
	/// </summary>
	static int Count(Play p, string s) { return Regex.Matches(p.Out, s).Count; }
	static string Gui() { return string.Join("\n", GUI.drawn); }

	[Fact]
	public void CountdownShowsMinutesSecondsHundredthsAndRunsOnlyWhileDriving()
	{
		using (Play p = Play.Scene(2))
		{
			Text t = Play.Get<Text>("Timertxt");
			Assert.False(t.enabled);
			// The countdown text shows once the bus drives: 0.25 s of driving from 83.805 leaves
			// 83.555, shown as 01:23:55.
			p.Do("set Bus timer.time_scene 83.805", "key W 0.25");
			Assert.True(t.enabled);
			Assert.Equal("01:23:55", t.text);
			// 2.2 s at the patient starts the pick-up, during which the countdown holds still for
			// the next 3 s.
			p.Do(Patient, "wait 2.2");
			float left = Bus().time_scene;
			p.Do("wait 3");
			Assert.Equal(left, Bus().time_scene);
		}
	}

	[Fact]
	public void TimeOutAtTheHospitalIsGameOverAndNoClear()
	{
		// Time is set to 1 s before the hospital is reached, so it runs out during the 6 s
		// drop-off.
		using (Play p = Play.Scene(2, Patient, "wait 12.2", "set Bus timer.time_scene 1", "enter Bus hospital", "wait 6"))
		{
			Assert.True(timer.gameover_bool);
			Assert.Contains("Button gameplay[9]", Gui());
			Assert.Equal(1, Pref("button_false"));
			Assert.Equal(0, Pref("level_cleared"));
			Assert.Equal(1, Count(p, OverAd));
			Assert.Equal(0, Count(p, ClearAd));
		}
	}

	[Fact]
	public void CrashesToZeroHealthEndTheGameThenRestartAndMainMenu()
	{
		// A building takes 20 twice and a human takes 30: 100 - 20 - 20 - 30 = 30.
		using (Play p = Play.Scene(2, "hit Bus building", "hit Bus building", "hit Bus human", "wait 0.1"))
		{
			Assert.Equal(30, timer.health);
			Assert.False(timer.gameover_bool);
			// The old lady takes the last 30, bringing health to 0.
			p.Do("hit Bus \"old lady\"", "wait 0.1");
			float left = Bus().time_scene;
			p.Do("wait 1");
			// Game over stops time, so the countdown holds too.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(left, Bus().time_scene);
			Assert.Contains("Button gameplay[9]", Gui());
			Assert.Equal(1, Pref("button_false"));
			Assert.Equal(1, Count(p, OverAd));
			timer old = Bus();
			// Restart at (0.365, 0.55) loads a new scene with a new timer and resets the static
			// health and game-over flag.
			p.Do("click 0.365 0.55", "wait 0.1");
			Assert.NotSame(old, Bus());
			Assert.Equal(2, Application.loadedLevel);
			Assert.Equal(100, timer.health);
			Assert.False(timer.gameover_bool);
			// Four human crashes take 120 and end the game again; (0.615, 0.55) then goes to the
			// main menu, scene 1.
			p.Do("hit Bus human", "hit Bus human", "hit Bus human", "hit Bus human", "wait 0.1", "click 0.615 0.55");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	/// <summary>
	/// A building or traffic car takes 20, the old lady or a human 30, and the patient site
	/// nothing. The crash sound plays only when health is lost with Sound on.
	/// </summary>
	[Theory]
	[InlineData("building", 80, 1)]
	[InlineData("traffic car 1", 80, 0)]
	[InlineData("old lady", 70, 0)]
	[InlineData("human", 70, 1)]
	[InlineData("patient site", 100, 1)]
	public void CrashTakesHealthByWhatWasHitWithTheSoundWhenOn(string what, int health, int sound)
	{
		using (Play p = Play.Scene(2, "pref Sound " + sound, "hit Bus \"" + what + "\""))
		{
			Assert.Equal(health, timer.health);
			Assert.Equal(health < 100 && sound == 1 ? "crash_sound" : null, Play.Get<AudioSource>("Bus").lastOneShot?.name);
		}
	}

	[Fact]
	public void RestartAfterAClearStartsTheLevelOverAndRaisesLevelClearAgain()
	{
		using (Play p = Play.Scene(2, Clear))
		{
			// Clear leaves the clear panel up; (0.495, 0.53) on it restarts the level.
			p.Do("click 0.495 0.53", "wait 0.1");
			Assert.Equal(2, Application.loadedLevel);
			// Static fields outlive a scene load, so the restart has to reset them for the second
			// clear to work.
			Assert.False(timer.start_pateint_anim_bool);
			Assert.False(timer.start_hospital_anim_bool);
			Assert.True(main_control.main_control_bool);
			Assert.Equal(1, ArrowDirection.counter_arrow);
			Assert.DoesNotContain("gameplay[6]", Gui());
			p.Do(Clear);
			Assert.Equal(2, Count(p, ClearAd));
		}
	}

	[Fact]
	public void RoadAccidentLevelPicksUpDropsAtTheHospitalAndClears()
	{
		using (Play p = Play.Scene(2, Patient, "wait 2.2"))
		{
			// After 2.2 s at the patient the pick-up starts: bus control is off and the arrow has
			// moved on to stage 2.
			Assert.True(On("static_vehicle"));
			Assert.True(On("Camera_stretcher"));
			Assert.False(main_control.main_control_bool);
			Assert.Equal(2, ArrowDirection.counter_arrow);
			// The pick-up lasts about 10 s, then control returns and the hospital stage begins.
			p.Do("wait 10");
			Assert.True(main_control.main_control_bool);
			Assert.True(timer.start_hospital_anim_bool);
			Assert.False(On("static_vehicle"));
			// 5.4 s for the drop-off, then 2 s more for the clear panel.
			p.Do("enter Bus hospital", "wait 5.4", "wait 2");
			// In these tests level_cleared is the scene index minus 1: scene 2 stores 1, scene 5
			// stores 4 and scene 12 stores 11.
			Assert.Equal(1, Pref("level_cleared"));
			Assert.Equal(1, Count(p, ClearAd));
			Assert.Contains("Button gameplay[6]", Gui());
			// Next at (0.295, 0.53) loads the following scene.
			p.Do("click 0.295 0.53");
			Assert.Equal(3, Application.loadedLevel);
		}
	}

	[Fact]
	public void StaysAtPatientAndHospitalMustLastTwoSecondsOnEnd()
	{
		const string Leave = "exit Bus \"patient site\"";
		// Leaving after 1.5 s and coming back restarts the count: 1.5 s after the return control
		// is still on, and 0.7 s later it is off.
		using (Play p = Play.Scene(2, Patient, "wait 1.5", Leave, "wait 0.1", Patient, "wait 1.5"))
		{
			Assert.True(main_control.main_control_bool);
			p.Do("wait 0.7");
			Assert.False(main_control.main_control_bool);
			// The same two-second rule holds at the hospital.
			p.Do(Leave, "wait 10", "enter Bus hospital", "wait 1.5", "exit Bus hospital", "wait 0.1", "enter Bus hospital", "wait 1.5");
			Assert.True(main_control.main_control_bool);
			p.Do("wait 0.7");
			Assert.False(main_control.main_control_bool);
		}
	}

	[Fact]
	public void HospitalBeforeThePatientDoesNothing()
	{
		// Entering the hospital before the patient leaves the arrow at stage 1 and stores nothing.
		using (Play p = Play.Scene(2, "enter Bus hospital", "wait 6"))
		{
			Assert.True(main_control.main_control_bool);
			Assert.Equal(1, ArrowDirection.counter_arrow);
			Assert.Equal(0, Pref("level_cleared"));
		}
	}

	[Fact]
	public void DomesticLevelWaitsForTreatmentPicksUpAtTheHospitalAndDropsHome()
	{
		using (Play p = Play.Scene(5, Patient, "wait 12.2", "enter Bus hospital", "wait 2.2"))
		{
			// In scene 5, reaching the hospital moves the arrow to stage 3 and plays the arrival
			// animation.
			Assert.Equal(3, ArrowDirection.counter_arrow);
			Assert.True(On("Hospital reach anim"));
			// After the animation the wait text shows and control returns while the treatment
			// runs.
			p.Do("wait 3.2");
			Text wait = Play.Get<Text>("please_wait_txt");
			Assert.True(wait.enabled);
			Assert.Equal("Please Wait For Treatement", wait.text);
			Assert.False(On("Hospital reach anim"));
			Assert.True(main_control.main_control_bool);
			// After 7 s the pick-up at the hospital starts: the arrow moves to stage 4 and control
			// is off for about 6 s.
			p.Do("wait 7");
			Assert.True(On("static_pick_hospital"));
			Assert.False(wait.enabled);
			Assert.Equal(4, ArrowDirection.counter_arrow);
			Assert.False(main_control.main_control_bool);
			p.Do("wait 6.1");
			Assert.True(main_control.main_control_bool);
			Assert.False(On("static_pick_hospital"));
			Assert.Equal(0, Pref("level_cleared"));
			// The drop-off at home clears scene 5.
			p.Do("enter Bus home", "wait 5.4");
			Assert.True(On("static_drop_home"));
			Assert.Equal(4, Pref("level_cleared"));
			Assert.Equal(1, Count(p, ClearAd));
		}
	}

	[Fact]
	public void EmergencyLevelTakesTwoPatientsToTheHospitalAndTheLastHasNoNext()
	{
		using (Play p = Play.Scene(12, Patient, "wait 2.2"))
		{
			// Scene 12 shows its second patient only once the first has reached the hospital.
			Assert.True(On("pick_patient1"));
			Assert.False(On("patient_2_ground"));
			p.Do("wait 10", "enter Bus hospital", "wait 2.2");
			Assert.True(On("patient_2_ground"));
			Assert.Equal(3, ArrowDirection.counter_arrow);
			// The trigger for the second patient is the patient_2_ground object itself.
			p.Do("wait 6", "enter Bus patient_2_ground", "wait 2.2");
			Assert.True(On("pick_patient2"));
			Assert.Equal(4, ArrowDirection.counter_arrow);
			Assert.False(main_control.main_control_bool);
			p.Do("wait 10");
			Assert.True(main_control.main_control_bool);
			Assert.False(On("pick_patient2"));
			Assert.Equal(0, Pref("level_cleared"));
			p.Do("enter Bus hospital", "wait 5.4");
			Assert.True(On("static2_vehicle_hospital"));
			Assert.Equal(11, Pref("level_cleared"));
			// Next after the last level asks for scene 13, which is not in the build, so the scene
			// stays at 12; quitting writes the prefs file that is read below.
			p.Do("wait 2", "click 0.295 0.53", "quit");
			Assert.Contains("Level '13' couldn't be loaded because it has not been added to the build settings.", p.Out);
			Assert.Equal(12, Application.loadedLevel);
			Assert.Contains("level_cleared\ti\t11", File.ReadAllText(p.prefsFile));
		}
	}

	[Fact]
	public void PauseFreezesTimeAndItsPanelResumesRestartsOrGoesToTheMenu()
	{
		const string Pause = "click 0.055 0.065";
		// (0.055, 0.065) is the pause button.
		using (Play p = Play.Scene(2, "wait 0.5", Pause, "wait 0.1"))
		{
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(1, Count(p, PauseAd));
			Assert.Contains("Button gameplay[4]", Gui());
			float left = Bus().time_scene;
			// Driving while paused does not move the countdown.
			p.Do("wait 1", "key W 0.5");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(left, Bus().time_scene);
			// (0.295, 0.53) resumes and clears button_false.
			p.Do("click 0.295 0.53");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(0, Pref("button_false"));
			Assert.DoesNotContain("gameplay[4]", Gui());
			timer old = Bus();
			// Pausing again shows a second pause ad, and (0.495, 0.53) restarts with a new timer.
			p.Do(Pause, "click 0.495 0.53", "wait 0.1");
			Assert.Equal(2, Count(p, PauseAd));
			Assert.NotSame(old, Bus());
			Assert.DoesNotContain("gameplay[4]", Gui());
			// (0.695, 0.53) goes to the main menu.
			p.Do(Pause, "click 0.695 0.53");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Fact]
	public void AlarmTouchSwitchesTheSirenOffAndOn()
	{
		// Sound is set on before the scene loads, so the siren starts with the alarm on.
		using (Play p = new Play("wait 0.5", "pref Sound 1", "load 2", "wait 1"))
		{
			Assert.Equal(1, Pref("Alarm_bool"));
			Assert.True(On("siren_sound"));
			Assert.True(Play.Get<AudioSource>("Bus").enabled);
			// The touch turns the alarm off, hides the siren and swaps the Alarm object for its
			// mesh and the off marker.
			p.Do(Touch, "wait 1");
			Assert.Equal(0, Pref("Alarm_bool"));
			Assert.False(On("siren_sound"));
			Assert.False(On("Alarm"));
			Assert.True(On("Alarm_mesh"));
			Assert.True(On("Off_Alarm"));
			Assert.False(On("On_Alarm"));
			p.Do(Touch, "wait 1");
			Assert.Equal(1, Pref("Alarm_bool"));
			Assert.True(On("siren_sound"));
			Assert.True(On("Alarm"));
			Assert.False(On("Alarm_mesh"));
			Assert.False(On("Off_Alarm"));
		}
	}

	[Fact]
	public void AlarmIgnoresQuickAndStrayTouchesAndStaysSilentWithSoundOff()
	{
		// The first touch after 1 s turns the alarm off, and a second touch 0.3 s later is
		// ignored.
		using (Play p = new Play("wait 0.5", "pref Sound 0", "load 2", "wait 1", Touch, "wait 0.2", Touch, "wait 0.1"))
		{
			Assert.Equal(0, Pref("Alarm_bool"));
			// A touch at the centre is ignored even after the wait.
			p.Do("wait 1", "touch 0.5 0.5 0.5 0.5 0.1", "wait 0.1");
			Assert.Equal(0, Pref("Alarm_bool"));
			p.Do(Touch, "wait 0.1");
			// A touch more than a second after the last accepted one turns the alarm on, but with
			// Sound 0 the siren and bus audio stay off.
			Assert.Equal(1, Pref("Alarm_bool"));
			Assert.False(On("siren_sound"));
			Assert.False(Play.Get<AudioSource>("Bus").enabled);
		}
	}

	static bool Aims(Transform a, string target)
	{
		// Compares the forward vector with the unit direction to the target; less than 0.05 apart
		// counts as aiming at it.
		return Vector3.Distance(a.forward, (Host.Find(target).transform.position - a.position).normalized) < 0.05f;
	}

	[Fact]
	public void GuideArrowTurnsTowardItsTargetAndSwitchesMarkers()
	{
		using (Play p = Play.Scene(5, "wait 3"))
		{
			Transform a = Host.Find("arrow").transform;
			Assert.True(Aims(a, "patient site"));
			string[] targets = { null, null, "hospital", "patient_2_ground", "home" };
			// Sets each stage directly; targets is indexed by stage, with nulls for the unused
			// stages 0 and 1.
			for (int k = 2; k <= 4; k++)
			{
				ArrowDirection.counter_arrow = k;
				p.Do("wait 0.2");
				// 0.2 s is too short to finish the turn while 3 s is enough, so the arrow turns
				// gradually.
				Assert.False(Aims(a, targets[k]));
				p.Do("wait 3");
				Assert.True(Aims(a, targets[k]));
				Assert.True(On("marker " + k));
				Assert.False(On("marker " + (k - 1)));
			}
			// Stage 0 has no target, and the arrow stops turning.
			ArrowDirection.counter_arrow = 0;
			Quaternion r = a.rotation;
			p.Do("wait 1");
			Assert.Equal(r, a.rotation);
		}
	}

	[Fact]
	public void StretcherHelperWalksThenIdlesAndThePatientIsCarriedLater()
	{
		using (Play p = Play.Scene(2, Patient, "wait 3"))
		{
			Transform h = Host.Find("static_vehicle/helper").transform, patient = Host.Find("static_vehicle/patient").transform;
			Animation anim = h.GetComponent<Animation>();
			Vector3 lying = patient.position;
			Assert.Equal("walk", anim.playing);
			// While walking, the helper is not yet at (2, 0, 28).
			Assert.NotEqual(new Vector3(2, 0, 28), h.position);
			p.Do("wait 4");
			Assert.Equal("idle", anim.playing);
			Assert.True(Gameplay.second_anim_bool);
			Assert.True(Aims(h, "static_vehicle/look at"));
			Assert.Equal(lying, patient.position);
			Vector3 stood = h.position;
			// The helper holds its place while the patient is moved off the ground within the next
			// 2 s.
			p.Do("wait 2");
			Assert.Equal(stood, h.position);
			Assert.NotEqual(lying, patient.position);
		}
	}
}
