/*
 * Drives the bus in scene 2 with keys, on-screen pedals, drags of the steering wheel and set wheel
 * rpm. Each test then reads the torques of all four wheel colliders, the bus speed and engine
 * pitch, or the steering angles. The bus wheel angle is read through reflection because its field
 * is non-public.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DrivingTests
{
	static float WheelAngle()
	{
		return (float)typeof(CanControlScript).GetField("SteerWheelAngle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Play.Get<CanControlScript>("Bus"));
	}

	static void Torques(float motor, float brake)
	{
		foreach (string w in new[] { "FL", "FR", "RL", "RR" })
		{
			// Motor torque is compared to three decimals and brake torque exactly, on FL, FR, RL
			// and RR.
			Assert.Equal(motor, Play.Get<WheelCollider>(w).motorTorque, 3);
			Assert.Equal(brake, Play.Get<WheelCollider>(w).brakeTorque);
		}
	}

	/// <summary>
	/// W drives with 10, S brakes with 100, Q reverses with -10, and no input brakes with 20. Mouse
	/// presses at x 0.93, 0.82 and 0.71 match W, S and Q. A ";" splits a row into commands: after
	/// the 0.93 or 0.71 pedal is released and 0.02 s pass, the brake reads 100 or 10, and after the
	/// 0.82 pedal both torques are 0.
	/// </summary>
	[Theory]
	[InlineData("key W 0.1", 10, 0)]
	[InlineData("key S 0.1", 0, 100)]
	[InlineData("key Q 0.1", -10, 0)]
	[InlineData("wait 0.1", 0, 20)]
	[InlineData("mouse 0.93 0.85 0.93 0.85 0.1", 10, 0)]
	[InlineData("mouse 0.82 0.85 0.82 0.85 0.1", 0, 100)]
	[InlineData("mouse 0.71 0.85 0.71 0.85 0.1", -10, 0)]
	[InlineData("mouse 0.93 0.85 0.93 0.85 0.1;wait 0.02", 0, 100)]
	[InlineData("mouse 0.71 0.85 0.71 0.85 0.1;wait 0.02", 0, 10)]
	[InlineData("mouse 0.82 0.85 0.82 0.85 0.1;wait 0.02", 0, 0)]
	public void KeysAndPedalsSetEveryWheelsTorques(string input, float motor, float brake)
	{
		using (Play.Scene(2, input.Split(';')))
			Torques(motor, brake);
	}

	/// <summary>
	/// Sets the front-left rpm. At 361 W still drives, but at 367 it gives no torque and brakes
	/// with 20. Rolling back at -100, W drives and also brakes with 10. Q reverses at -105 but not
	/// at -111, and rolling forward at 100, Q reverses while braking with 100.
	/// </summary>
	[Theory]
	[InlineData(361, "W", 10, 0)]
	[InlineData(367, "W", 0, 20)]
	[InlineData(-100, "W", 10, 10)]
	[InlineData(-105, "Q", -10, 0)]
	[InlineData(-111, "Q", 0, 20)]
	[InlineData(100, "Q", -10, 100)]
	public void TopSpeedReverseLimitAndCounterBraking(float rpm, string key, float motor, float brake)
	{
		using (Play.Scene(2, "set FL WheelCollider.rpm " + rpm, "key " + key + " 0.1"))
			Torques(motor, brake);
	}

	/// <summary>
	/// Both rows fit speed = rpm × 0.18: -100 gives -18 and 400 gives 72.
	/// </summary>
	[Theory]
	[InlineData(-100, -18, 1.9)]
	[InlineData(400, 72, 3)]
	public void SpeedFromFrontLeftRpmAndEnginePitch(float rpm, float speed, float pitch)
	{
		using (Play.Scene(2, "set FL WheelCollider.rpm " + rpm, "wait 0.05"))
		{
			Assert.Equal(speed, Play.Get<CanControlScript>("Bus").CurrentSpeed);
			Assert.Equal(pitch, Play.Get<AudioSource>("Bus").pitch, 3);
		}
	}

	[Fact]
	public void AAndDSteerOnlyUnderTheEditorPlatform()
	{
		using (Play p = Play.Scene(2, "key A 0.1"))
		{
			Assert.Equal(0, Play.Get<CanControlScript>("Bus").steerAngle);
			// Set only after the first press, which shows that A does nothing off the editor
			// platform.
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "WindowsEditor");
			p.Do("key A 0.1");
			float left = Play.Get<CanControlScript>("Bus").steerAngle;
			p.Do("key D 0.1");
			// Cleared before the asserts so that a failing assert cannot leave the platform set
			// for later tests.
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
			Assert.Equal(-10, left);
			Assert.Equal(10, Play.Get<CanControlScript>("Bus").steerAngle);
		}
	}

	[Fact]
	public void SoundPrefSetsListenerVolumeAndButtonFalseHidesThePedals()
	{
		// The Sound pref is set before scene 2 loads so the scene reads it on start.
		using (Play p = new Play("wait 0.5", "pref Sound 1", "load 2", "wait 0.1"))
		{
			Assert.Equal(1, AudioListener.volume);
			p.Do("pref button_false 1", "wait 0.1");
			Assert.False(Host.Find("Buttons(Clone)").activeSelf);
			Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Texture steeringWheel"));
			p.Do("pref button_false 0", "wait 0.1");
			Assert.True(Host.Find("Buttons(Clone)").activeSelf);
			p.Do("pref Sound 0", "load 2", "wait 0.1");
			Assert.Equal(0, AudioListener.volume);
		}
	}

	[Theory]
	[InlineData("mouse")]
	[InlineData("touch")]
	public void DraggingTheWheelClockwiseSteersAndSpringsBack(string input)
	{
		// A drag from (0.145, 0.6) to (0.26, 0.772) over 0.3 s turns the wheel about 90 degrees
		// clockwise.
		using (Play p = Play.Scene(2, input + " 0.145 0.6 0.26 0.772 0.3", "wait 0.02"))
		{
			float angle = WheelAngle();
			Assert.InRange(angle, 85, 95);
			// The front wheels steer by the wheel angle divided by 20, so 90 gives 4.5.
			Assert.Equal(angle / 20, Play.Get<WheelCollider>("FR").steerAngle, 3);
			p.Do("wait 0.05");
			// After release the wheel springs back 20 degrees every 0.05 s.
			Assert.Equal(angle - 20, WheelAngle(), 3);
			p.Do("wait 0.5");
			Assert.Equal(0, WheelAngle());
			Assert.Equal(0, Play.Get<WheelCollider>("FL").steerAngle);
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(-1)]
	public void WheelClampsAtFiveHundredAndSnapsBackToZero(int turn)
	{
		// Four corners around the wheel; each move from one corner to the next is a quarter turn.
		string[] c = { "0.1 0.66", "0.19 0.66", "0.19 0.88", "0.1 0.88" };
		using (Play p = Play.Scene(2))
		{
			// Eight quarter turns make two full turns, 720 degrees, past the 500 clamp. Adding 8
			// keeps the index non-negative for turn -1, since C# % keeps the sign of a negative
			// operand; for example i = 3 gives (8 - 3) % 4 = 1.
			for (int i = 0; i < 8; i++)
				p.Do("mouse " + c[(8 + turn * i) % 4] + " " + c[(8 + turn * (i + 1)) % 4] + " 0.2");
			p.Do("wait 0.02");
			Assert.Equal(500 * turn, WheelAngle());
			p.Do("wait 0.1");
			// Springs back 40 degrees in 0.1 s, from 500 to 460.
			Assert.Equal(460 * turn, WheelAngle(), 3);
			p.Do("wait 1.5");
			Assert.Equal(0, WheelAngle());
		}
	}

	[Fact]
	public void StandaloneWheelFollowsAFingerThatBeganOnItClockwise()
	{
		// A touch that begins off the wheel, at (0.3, 0.7), leaves it unturned even though it ends
		// where the next drag ends.
		using (Play p = Play.Scene(2, "touch 0.3 0.7 0.23 0.8236 0.3", "wait 0.02"))
		{
			CarControl wheel = Play.Get<CarControl>("Steering Wheel");
			Assert.Equal(0, wheel.wheelAngle);
			p.Do("touch 0.1477 0.7 0.23 0.8236 0.3", "wait 0.02");
			float angle = wheel.wheelAngle;
			Assert.InRange(angle, 85, 95);
			p.Do("wait 0.1");
			// This wheel returns 20 degrees per 0.1 s, half the rate of the bus wheel.
			Assert.Equal(angle - 20, wheel.wheelAngle, 3);
			p.Do("wait 1");
			Assert.Equal(0, wheel.wheelAngle);
		}
	}
}
