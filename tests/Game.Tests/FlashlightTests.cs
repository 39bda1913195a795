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

		Scene.Tap(KeyCode.Mouse2);
		Assert.False(lamp.light.enabled);
		Assert.Contains("play close", Engine.Log);

		Scene.Tap(KeyCode.Mouse2);
		Assert.True(lamp.light.enabled);
		Assert.Contains("play open", Engine.Log);
	}
}
