/*
 * Boots the engine on a single scene built in the lambda, with one rotor set to 360 degrees per
 * second about Y and one left at its defaults. It then checks the turning and the clamp on the
 * speed.
 */
using UnityEngine;
using Xunit;

public class HeliRotorControllerTests
{
	[Fact]
	public void RotorTurnsAboutItsAxisAtTheClampedSpeed()
	{
		HeliRotorController rotor = null, idle = null;
		Program.Start(("Rotors", () =>
		{
			rotor = new GameObject("Rotor").AddComponent<HeliRotorController>();
			rotor.RotateAxis = HeliRotorController.Axis.Y;
			rotor.transform.localEulerAngles = new Vector3(10, 20, 30);
			rotor.RotarSpeed = 360;
			idle = new GameObject("Idle").AddComponent<HeliRotorController>();
			idle.transform.localEulerAngles = new Vector3(10, 20, 30);
		}));
		// 32 frames at 1/64 s give 180 degrees, taking y from 20 to 200; the next half second
		// reaches 380, which wraps to 20.
		Program.Run("wait 0.5");
		Assert.Equal(new Vector3(10, 200, 30), rotor.transform.localEulerAngles);
		Program.Run("wait 0.5");
		Assert.Equal(new Vector3(10, 20, 30), rotor.transform.localEulerAngles);
		Assert.Equal(new Vector3(10, 20, 30), idle.transform.localEulerAngles);
		rotor.RotarSpeed = 50;
		Assert.Equal(100, rotor.RotarSpeed);
		rotor.RotarSpeed = 9000;
		Assert.Equal(5000, rotor.RotarSpeed);
	}
}
