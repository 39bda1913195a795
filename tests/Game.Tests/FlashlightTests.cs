/*
 * Flashlight key handling is checked through bindings stored in PlayerPrefs. "MMB" drives
 * KeyCode.Mouse2 to switch the light and "RMB" drives KeyCode.Mouse1 to zoom, and each change is
 * expected to log its sound.
 */
using UnityEngine;
using Xunit;

public class FlashlightTests
{
	[Fact]
	public void OpenCloseKeyTogglesTheLightWithItsSounds()
	{
		Engine.Reset();
		PlayerPrefs.SetString("OpenCloseKey", "MMB");
		Scene.Inputs();
		GameObject lamp = Scene.Add("Flashlight", typeof(Light), typeof(Flashlight));
		Flashlight flashlight = lamp.GetComponent<Flashlight>();
		flashlight.openFlashlightSound = Scene.Clip("open");
		flashlight.closeFlashlightSound = Scene.Clip("close");
		Engine.Frame();

		// The light starts on, so the first tap turns it off and plays the close sound.
		Scene.Tap(KeyCode.Mouse2);
		Assert.False(lamp.light.enabled);
		Assert.Contains("play close", Engine.Log);

		Scene.Tap(KeyCode.Mouse2);
		Assert.True(lamp.light.enabled);
		Assert.Contains("play open", Engine.Log);
	}

	[Fact]
	public void ZoomKeyNarrowsTheBeamWhileHeldAndIsSilentWithTheLightOff()
	{
		Engine.Reset();
		PlayerPrefs.SetString("ZoomKey", "RMB");
		Scene.Inputs();
		GameObject lamp = Scene.Add("Flashlight", typeof(Light), typeof(Flashlight));
		lamp.GetComponent<Flashlight>().zoomFlashlightSound = Scene.Clip("zoom");
		Engine.Frame();

		// Held for 0.5 s, the beam is 15 wide and 120 long; one frame after release it is back to
		// 45 and 80, with one zoom sound for each of the two changes.
		Engine.Press(KeyCode.Mouse1);
		Engine.Run(0.5f);
		Assert.Equal(15, lamp.light.spotAngle);
		Assert.Equal(120, lamp.light.range);
		Engine.Release(KeyCode.Mouse1);
		Engine.Frame();
		Assert.Equal(45, lamp.light.spotAngle);
		Assert.Equal(80, lamp.light.range);
		Assert.Equal(2, Engine.Log.FindAll(l => l == "play zoom").Count);

		// With the light off, the beam still narrows for the tap and widens a frame later, but the
		// zoom count stays at 2.
		lamp.light.enabled = false;
		Scene.Tap(KeyCode.Mouse1);
		Assert.Equal(15, lamp.light.spotAngle);
		Engine.Frame();
		Assert.Equal(45, lamp.light.spotAngle);
		Assert.Equal(2, Engine.Log.FindAll(l => l == "play zoom").Count);
	}
}
