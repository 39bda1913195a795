/*
 * Checks that the raycast script shows its pick-up prompt and acts on E only when a tagged pickup
 * lies within five units straight ahead. The Player helper puts the pickup at a chosen distance on
 * the z axis and hands the script an object to destroy, then the tests read the drawn labels and
 * whether that object survived.
 */
using UnityEngine;
using Xunit;

public class RaycastTests
{
	static GameObject Player(float pickupDistance, out GameObject testObj)
	{
		Engine.Reset();
		GameObject player = Scene.Add("Player", typeof(raycast));
		GameObject pickup = Scene.Add("Pickup", typeof(BoxCollider));
		pickup.tag = "pickup";
		// The box is centred half a unit past the given distance, so for a unit box its near face
		// sits at that distance.
		pickup.transform.position = new Vector3(0, 0, pickupDistance + 0.5f);
		testObj = new GameObject("testObj");
		player.GetComponent<raycast>().testObj = testObj;
		Engine.Frame();
		return player;
	}

	[Fact]
	public void LookingAtANearPickupShowsThePromptAndEDestroysTestObj()
	{
		GameObject testObj;
		Player(3, out testObj);
		Assert.True(Scene.Shows("Pickup test"));

		Scene.Tap(KeyCode.E);
		Assert.True(testObj == null);
	}

	[Fact]
	public void APickupBeyondFiveUnitsShowsNothing()
	{
		GameObject testObj;
		// At 8 units the pickup is beyond reach, so no prompt is drawn and E leaves testObj in
		// place.
		Player(8, out testObj);
		Assert.False(Scene.Shows("Pickup test"));

		Scene.Tap(KeyCode.E);
		Assert.False(testObj == null);
	}
}
