/*
 * Tests level 2 by scripting play sessions. Each test builds a Play from text commands (wait,
 * load, click, hit, enter, exit, call, key) and feeds it more commands through Do. It then finds
 * objects by name with Host.Find or Play.Get and checks positions, animations, animator
 * parameters, active flags and drawn GUI. The using block disposes the Play at the end of each
 * test.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>Level 1 with the briefing clicked: the reporter scene runs for 4 s.</summary>
	static Play Reporter(params string[] input)
	{
		// The click at 0.525 0.65 is the centre of the briefing button drawn at 0.45 0.6 with size
		// 0.15 0.1 (0.45 + 0.075, 0.6 + 0.05). The 7.1 s wait after loading passes the 7 s point
		// at which that button appears. The extra 0.02 s lets the click take effect before the
		// caller's input runs.
		return new Play("wait 0.5", "load 2", "wait 7.1", "click 0.525 0.65", "wait 0.02").Do(input);
	}

	static string At(string name)
	{
		// Positions are compared as Vector3 text, so two positions match when their printed forms
		// match.
		return Host.Find(name).transform.position.ToString();
	}

	[Fact]
	public void SirenLightsAlternateRedAndBlueEveryPointFourSeconds()
	{
		using (Play p = new Play("load 2", "wait 0.2"))
		{
			LensFlare sun = Play.Get<LensFlare>("siren light 1"), red1 = Play.Get<LensFlare>("siren light 2");
			// At 0.2 s light 1 is blue and light 2 is red; each 0.4 s wait swaps them, and light
			// 1's material name follows its colour.
			Assert.Equal(Color.blue.ToString(), sun.color.ToString());
			Assert.Equal(Color.red.ToString(), red1.color.ToString());
			Assert.Equal("blue", Play.Get<Renderer>("siren light 1").sharedMaterial.name);
			p.Do("wait 0.4");
			Assert.Equal(Color.red.ToString(), sun.color.ToString());
			Assert.Equal(Color.blue.ToString(), red1.color.ToString());
			Assert.Equal("red", Play.Get<Renderer>("siren light 1").sharedMaterial.name);
			p.Do("wait 0.4");
			Assert.Equal(Color.blue.ToString(), sun.color.ToString());
		}
	}

	[Fact]
	public void TrafficCarDrivesToItsWaypointsInTurn()
	{
		using (Play p = new Play("wait 0.5", "load 2", "wait 1"))
		{
			// One second after loading the car still reads its start point; four seconds later it
			// is at x 12 to 13. A forward.x above 0.9 means it faces within about 26 degrees of
			// +x.
			Assert.Equal("(10, 0, 2.3)", At("traffic car 1"));
			p.Do("wait 4");
			Transform car = Host.Find("traffic car 1").transform;
			Assert.InRange(car.position.x, 12, 13);
			Assert.True(car.forward.x > 0.9);
		}
	}

	[Theory]
	[InlineData("traffic car 1/sensor", "traffic car 2", true)]
	[InlineData("Bus", "traffic car 1", false)]
	public void TrafficStopsForAnObstacleAndDrivesOnWhenItLeaves(string obj, string other, bool waitsASecond)
	{
		// Builds quoted arguments such as ' "Bus" "traffic car 1"' so names with spaces stay whole
		// for the enter and exit commands.
		string trigger = " \"" + obj + "\" \"" + other + "\"";
		using (Play p = Play.Scene(2, "enter" + trigger, "wait 0.5"))
		{
			Rigidbody car = Play.Get<Rigidbody>("traffic car 1");
			string at = At("traffic car 1");
			Assert.Equal(RigidbodyConstraints.None, car.constraints);
			p.Do("wait 0.5");
			Assert.Equal(at, At("traffic car 1"));
			p.Do("exit" + trigger, "wait 0.9");
			Assert.Equal(RigidbodyConstraints.FreezeAll, car.constraints);
			// Only the car's own sensor case holds the car in place for the 0.9 s after the exit;
			// in the Bus case it has already moved.
			Assert.Equal(waitsASecond, at == At("traffic car 1"));
			p.Do("wait 0.2");
			Assert.NotEqual(at, At("traffic car 1"));
			// Another obstacle comes within the second: the car stays.
			p.Do("enter" + trigger, "exit" + trigger, "wait 0.5", "enter" + trigger, "wait 0.6");
			// After the second enter and 0.6 s, the car must not move over the next 0.2 s.
			at = At("traffic car 1");
			p.Do("wait 0.2");
			Assert.Equal(at, At("traffic car 1"));
		}
	}

	[Fact]
	public void BriefingButtonAfterSevenSecondsShowsTheReporterSceneForFourSeconds()
	{
		using (Play p = new Play("wait 0.5", "load 2", "wait 6.9"))
		{
			// 6.9 s after loading the button is not drawn yet; 0.2 s later it is drawn.
			Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Button intro[3]"));
			p.Do("wait 0.2");
			Assert.Contains("Button intro[3] at 0.45 0.6 size 0.15 0.1", GUI.drawn);
			Assert.True(Host.Find("text").activeSelf);
			p.Do("click 0.525 0.65", "wait 0.02");
			Assert.True(Host.Find("reporter_scene").activeSelf);
			Assert.False(Host.Find("main_game").activeSelf);
			Assert.False(Host.Find("text").activeSelf);
			// The reporter scene is still active at 3.9 s and gone at 4.1 s.
			p.Do("wait 3.9");
			Assert.True(Host.Find("reporter_scene").activeSelf);
			p.Do("wait 0.2");
			Assert.True(Host.Find("main_game").activeSelf);
			Assert.False(Host.Find("reporter_scene").activeSelf);
		}
	}

	[Fact]
	public void ShooterRunsToItsPointThenShootsAndTheTalkersDie()
	{
		using (Play p = Reporter("wait 0.5"))
		{
			Animation shooter = Play.Get<Animation>("shooter"), talker = Play.Get<Animation>("talker"), main = Play.Get<Animation>("talker main");
			Assert.Equal("(0, 0, 10)", At("shooter"));
			Assert.Equal("run", shooter.playing);
			Assert.Equal("talking", talker.playing);
			Assert.Equal("talking_main", main.playing);
			p.Do("hit shooter \"shoot point\"", "wait 0.5");
			Assert.True(Play.Get<AudioSource>("shooter").isPlaying);
			Assert.True(!movescript.run && movescript.fire);
			Assert.Equal("(0, 0, 10)", At("shooter"));
			Assert.Equal("shoot_SRife", shooter.playing);
			Assert.Equal("death", talker.playing);
			Assert.Equal("talking_main", main.playing);
			// Setting the talker back to idle shows that death is not played again within the next
			// 0.6 s. By then the main talker has switched to death_main.
			talker.Play("idle");
			p.Do("wait 0.6");
			Assert.Equal("idle", talker.playing);
			Assert.Equal("death_main", main.playing);
		}
	}

	[Fact]
	public void RunnerRunsWithItsCarHiddenUntilItHitsAnEnemy()
	{
		using (Play p = Reporter("wait 0.5", "hit runner shooter"))
		{
			Assert.Equal("(10, 0, 2.5)", At("runner"));
			Assert.Equal("run", Play.Get<Animation>("runner").playing);
			// The runner's run clip plays at 1.5 times speed.
			Assert.Equal(1.5f, Play.Get<Animation>("runner")["run"].speed);
			Assert.False(Host.Find("runner car").activeSelf);
			p.Do("hit runner enemy");
			Assert.True(Host.Find("runner car").activeSelf);
		}
	}

	[Fact]
	public void AnyCollisionSwapsInTheRagdollAndTheCrashCamera()
	{
		using (Play p = Reporter("wait 0.1"))
		{
			Assert.False(Host.Find("crash camera 2").activeSelf);
			p.Do("hit \"crash dummy\" runner");
			Assert.True(Host.Find("ragdoll").activeSelf);
			Assert.False(Host.Find("normal").activeSelf);
			Assert.False(Host.Find("crash camera 1").activeSelf);
			Assert.True(Host.Find("crash camera 2").activeSelf);
		}
	}

	[Fact]
	public void OrbitCameraCirclesItsPointLookingFourUnitsAboveIt()
	{
		using (Reporter("wait 2"))
		{
			Transform cam = Host.Find("orbit camera").transform;
			Vector3 look = new Vector3(0, 4, 0) - cam.position;
			// The camera's forward must point at (0, 4, 0) to within 0.001. Its flat distance from
			// the axis must stay near 20.
			Assert.True(Vector3.Distance(look.normalized, cam.forward) < 0.001f);
			Assert.InRange(cam.position.z, 1.5, 2.5);
			Assert.InRange(new Vector2(cam.position.x, cam.position.z).magnitude, 19.9, 20.2);
		}
	}

	[Fact]
	public void RefereesWalkToTheirMarksAndStopAtTheirOwnTrigger()
	{
		// Both referees enter "ref 1", but only referee 1 stops there. Referee 2 goes on to its
		// own mark, "ref 2".
		using (Reporter("wait 0.5", "enter \"referee 1\" \"ref 1\"", "enter \"referee 2\" \"ref 1\"", "wait 2"))
		{
			Assert.Equal("(-12, 0, 2.5)", At("referee 1"));
			Assert.False(Play.Get<Animator>("referee 1").enabled);
			// Precision 1 compares the yaw rounded to one decimal place.
			Assert.Equal(270, Host.Find("referee 1").transform.rotation.eulerAngles.y, 1);
			Assert.Equal(At("ref 2"), At("referee 2"));
			Assert.True(Play.Get<Animator>("referee 2").enabled);
			Assert.Equal(0.5f, Play.Get<Animator>("referee 2").parameters["Speed"]);
			Assert.Equal(At("ref 3"), At("referee 3"));
		}
	}

	[Fact]
	public void RefereeActionsSetTheAnimatorAsWritten()
	{
		using (Play p = Reporter("wait 0.1"))
		{
			Animator an = Play.Get<Animator>("referee 1");
			void Call(string action) { p.Do("call \"referee 1\" Actions1." + action); }
			// Squat, Aiming and Speed are preset before each action, so each check shows whether
			// that action changed them.
			void Check(string action, bool squat, float speed, bool aiming)
			{
				an.SetBool("Squat", true);
				an.SetBool("Aiming", true);
				an.SetFloat("Speed", 0.25f);
				Call(action);
				Assert.Equal(squat, an.GetBool("Squat"));
				Assert.Equal(speed, an.parameters["Speed"]);
				Assert.Equal(aiming, an.GetBool("Aiming"));
			}
			Check("Stay", true, 0, false);
			Check("Walk", true, 0.5f, false);
			Check("Run", true, 1, false);
			Check("Attack", false, 0, true);
			Check("Jump", false, 0, false);
			Check("Aiming", false, 0, true);
			// Sitting leaves Speed at the preset 0.25.
			Check("Sitting", false, 0.25f, false);
			Call("Sitting");
			Assert.True(an.GetBool("Squat") && an.GetBool("Attack") && an.GetBool("Jump"));
			int id = -1;
			// id starts at -1, so the first Damage always passes. After that, each call must give
			// a DamageID in 0 to 2 that differs from the one before.
			for (int i = 0; i < 20; i++)
			{
				Call("Damage");
				Assert.NotEqual(id, an.parameters["DamageID"]);
				id = (int)an.parameters["DamageID"];
				Assert.InRange(id, 0, 2);
			}
			Assert.True(an.GetBool("Damage"));
			// Once Death has run, Damage no longer changes DamageID.
			Call("Death");
			Assert.Equal("Death", an.state);
			Call("Damage");
			Assert.Equal(id, an.parameters["DamageID"]);
		}
	}

	[Fact]
	public void NursesPlayTheirClipsAndTheHidersHideAtStart()
	{
		using (Play.Scene(2))
		{
			Assert.Equal("nurse_1_anim", Play.Get<Animation>("nurse 1").playing);
			Assert.Equal("rightside", Play.Get<Animation>("nurse 2").playing);
			Assert.False(Host.Find("parked car").activeSelf);
			Assert.False(Host.Find("intro camera").activeSelf);
		}
	}

	[Fact]
	public void FWritesOneDoubleSizeScreenshotAndCountsUp()
	{
		// Taking a snapshot of existing screenshots lets the test see and delete only the files it
		// creates.
		string[] before = Directory.GetFiles(".", "Screenshot*.png");
		try
		{
			using (Play p = Play.Scene(2, "key F 0.2"))
			{
				Assert.Equal(new[] { Path.Combine(".", "Screenshot0.png") }, Directory.GetFiles(".", "Screenshot*.png").Except(before));
				byte[] png = File.ReadAllBytes("Screenshot0.png");
				// In a PNG, the IHDR width is a big-endian int at byte 16 and the height is at
				// byte 20.
				Assert.Equal(2560, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
				Assert.Equal(1440, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
				// The Screen pref counts screenshots: file N is written, then the count becomes N
				// + 1.
				Assert.Equal(1, PlayerPrefs.GetInt("Screen"));
				p.Do("wait 0.1", "key F 0.2");
				Assert.True(File.Exists("Screenshot1.png"));
				Assert.Equal(2, PlayerPrefs.GetInt("Screen"));
			}
		}
		finally
		{
			// The finally block removes the new screenshots even when an assertion fails.
			foreach (string f in Directory.GetFiles(".", "Screenshot*.png").Except(before))
				File.Delete(f);
		}
	}
}
