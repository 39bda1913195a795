/*
 * Interaction scripts are exercised through a camera tagged MainCamera and an E binding, and the
 * tests aim by moving the camera, not by rotating it. Thing resets the engine and rebuilds that
 * camera in the static cam field, so LookAt and LookAway act on the camera from the latest Thing
 * call and must come after it. Checks read labels and buttons from Engine.Drawn, sound and trophy
 * lines from Engine.Log, and PlayerPrefs. The padlock, verifier and locked-door builders also
 * reach Engine.Reset, so every test starts with a reset; Lvl2 adds to whatever scene exists.
 */
using System;
using UnityEngine;
using Xunit;

public class InteractTests
{
	/// <summary>
	/// Camera from the latest Thing call, replaced on each call and shared by LookAt and LookAway.
	/// </summary>
	static GameObject cam;

	/// <summary>
	/// The interact key E, the camera at the origin looking +z, and a thing 2 units ahead of it.
	/// </summary>
	static GameObject Thing(string name, params Type[] scripts)
	{
		Engine.Reset();
		PlayerPrefs.SetString("InteractKey", "E");
		Scene.Inputs();
		cam = Scene.Add("FPSCamera", typeof(Camera));
		cam.tag = "MainCamera";
		GameObject thing = Scene.Add(name, typeof(BoxCollider), typeof(Renderer));
		foreach (Type t in scripts) thing.AddComponent(t);
		thing.transform.position = new Vector3(0, 0, 2);
		return thing;
	}

	static void LookAt(GameObject thing)
	{
		// Keeps the camera 2 units behind the thing on z, the same offset Thing uses, so the
		// camera's forward view passes through the thing.
		cam.transform.position = thing.transform.position - new Vector3(0, 0, 2);
		Engine.Frame();
	}

	static void LookAway()
	{
		// Raised 100 units above things placed at y 0, so nothing is ahead of the camera; the
		// frame makes the next assertion see that view.
		cam.transform.position = new Vector3(0, 100, 0);
		Engine.Frame();
	}

	/// <summary>
	/// Counts only "Label" controls from the latest drawn pass, which is how the tests tell whether
	/// an interaction line is on screen.
	/// </summary>
	static int Labels() { int n = 0; foreach (DrawnControl d in Engine.Drawn) if (d.kind == "Label") n++; return n; }

	static int Count(string line) { return Engine.Log.FindAll(l => l == line).Count; }

	/// <summary>
	/// Runs frames until the line is gone; whether it was ever drawn half faded on the way.
	/// </summary>
	static bool FadesOut(string line)
	{
		bool halfFaded = false;
		// Each pass scans the current frame's controls before Frame advances. The loop stops when
		// the line is gone or after 600 frames, and the result is whether any pass drew the line
		// with alpha strictly between 0.2 and 0.8. A line that is already gone returns false.
		for (int i = 0; i < 600 && Scene.Shows(line); i++, Engine.Frame())
			foreach (DrawnControl d in Engine.Drawn) if (d.text == line && d.color.a > 0.2f && d.color.a < 0.8f) halfFaded = true;
		return halfFaded;
	}

	[Fact]
	public void ObjInteractorShowsItsTextAgainOnlyAfterTheFade()
	{
		Thing("Note", typeof(ObjInteractor)).GetComponent<ObjInteractor>().displayText = "An old note";
		Engine.Frame();
		Scene.Tap(KeyCode.E);
		Assert.True(Scene.Shows("An old note"));
		// The note is still shown at 2.5 s and gone by 3 s; only after that does another tap bring
		// it back.
		Engine.Run(2.5f);
		Assert.True(Scene.Shows("An old note"));
		Engine.Run(0.5f);
		Assert.False(Scene.Shows("An old note"));
		Scene.Tap(KeyCode.E);
		Assert.True(Scene.Shows("An old note"));
	}

	[Theory]
	[InlineData(typeof(keysInteract), "Picked Up a key")]
	[InlineData(typeof(carInteract), "You cannot leave now, you must investigate !")]
	[InlineData(typeof(brokenflashlight), "The flashlight is broken")]
	[InlineData(typeof(Fence), "It needs to be powered...")]
	public void TheInteractKeyShowsItsLine(Type script, string line)
	{
		Thing("Thing", script);
		Engine.Frame();
		Assert.False(Scene.Shows(line));
		Scene.Tap(KeyCode.E);
		Assert.True(Scene.Shows(line));
		// The line must pass through a partly transparent stage, not vanish in a single frame.
		Assert.True(FadesOut(line));
	}

	[Theory]
	[InlineData(typeof(ObjInteractor), 2, true)]
	[InlineData(typeof(keysInteract), 1, true)]
	[InlineData(typeof(carInteract), 1, true)]
	[InlineData(typeof(brokenflashlight), 2, true)]
	[InlineData(typeof(Fence), 1, false)]
	public void TheKeyIsIgnoredOffTheCursorAndWhileTheLineFades(Type script, float wait, bool again)
	{
		GameObject thing = Thing("Thing", script);
		Engine.Frame();
		// A tap with nothing ahead of the camera must draw no label at all.
		LookAway();
		Scene.Tap(KeyCode.E);
		Assert.Equal(0, Labels());

		LookAt(thing);
		Scene.Tap(KeyCode.E);
		Assert.Equal(1, Labels());
		// The label must outlast wait + 0.3 s, and a tap during that time neither restarts nor
		// extends it: 0.7 s later it is gone. Only Fence, with again false, refuses to show its
		// line a second time.
		Engine.Run(wait + 0.3f);
		Assert.Equal(1, Labels());
		Scene.Tap(KeyCode.E);
		Engine.Run(0.7f);
		Assert.Equal(0, Labels());
		Scene.Tap(KeyCode.E);
		Assert.Equal(again ? 1 : 0, Labels());
	}

	[Fact]
	public void ExtraInteractUnlocksTheExtra()
	{
		GameObject extra = Thing("Letter01", typeof(extraInteract));
		ExtrasVerifer verifier = Scene.Add("ExtraVerif", typeof(ExtrasVerifer)).GetComponent<ExtrasVerifer>();
		verifier.extraName = "Extra01";
		verifier.unlockExtraSound = Scene.Clip("unlock");
		verifier.myExtraObject = extra;
		extra.GetComponent<extraInteract>().extraVerif = verifier.gameObject;
		Engine.Frame();
		// One tap is expected to store "true" under the verifier's extraName, play the unlock
		// sound and destroy the letter, which then compares equal to null.
		Scene.Tap(KeyCode.E);
		Assert.Equal("true", PlayerPrefs.GetString("Extra01"));
		Assert.Contains("play unlock", Engine.Log);
		Assert.True(extra == null);
	}

	/// <summary>
	/// Builds a trigger zone holding an ExtrasVerifer with the given extraName; the model is handed
	/// back so a test can check that it gets destroyed.
	/// </summary>
	static ExtrasVerifer Verifier(string extraName, out GameObject model)
	{
		Engine.Reset();
		model = new GameObject("Audio02");
		GameObject zone = Scene.Add("ExtraZone", typeof(BoxCollider), typeof(ExtrasVerifer));
		zone.GetComponent<BoxCollider>().isTrigger = true;
		ExtrasVerifer verifier = zone.GetComponent<ExtrasVerifer>();
		verifier.extraName = extraName;
		verifier.unlockExtraSound = Scene.Clip("unlock");
		verifier.myExtraObject = model;
		return verifier;
	}

	[Fact]
	public void AnyColliderEnteringTheVerifierUnlocksTheExtra()
	{
		GameObject model;
		Verifier("Extra02", out model).unlockOnTrigger = true;
		GameObject rock = Scene.Add("Rock", typeof(BoxCollider));
		// The rock starts at z 5, outside the zone, where nothing is stored; moving it to the
		// origin is expected to unlock Extra02 even though the rock has no tag.
		rock.transform.position = new Vector3(0, 0, 5);
		Engine.Frame();
		Assert.False(PlayerPrefs.HasKey("Extra02"));
		rock.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal("true", PlayerPrefs.GetString("Extra02"));
		Assert.Contains("play unlock", Engine.Log);
		Assert.True(model == null);
	}

	[Fact]
	public void AnExtraWithoutANameIsWarnedAbout()
	{
		GameObject model;
		Verifier("Extra02", out model);
		Engine.Frame();
		Assert.DoesNotContain("Pas de nom à un des extra du jeu", Engine.Log);
		// Verifier resets the engine, so this second check starts from an empty log; only the
		// empty name logs the warning.
		Verifier("", out model);
		Engine.Frame();
		Assert.Contains("Pas de nom à un des extra du jeu", Engine.Log);
	}

	static Level2 Lvl2()
	{
		// Added disabled; the tests only read and write its fields, such as generators_activated,
		// axeTaken and axeObject.
		Level2 level = Scene.Add("lvlPlayer", typeof(Level2)).GetComponent<Level2>();
		level.enabled = false;
		return level;
	}

	[Fact]
	public void AGeneratorCountsOnceLightsUpAndPlaysItsSound()
	{
		GameObject generator = Thing("Generator", typeof(AudioSource), typeof(ActiveGenerator));
		Level2 level = Lvl2();
		GameObject lamp = new GameObject("GeneratorLight");
		lamp.SetActive(false);
		generator.GetComponent<ActiveGenerator>().myLight = lamp;
		generator.audio.clip = Scene.Clip("generator");
		Engine.Frame();
		Scene.Tap(KeyCode.E);
		Assert.Equal(1, level.generators_activated);
		Assert.True(lamp.active);
		Assert.True(Scene.Shows("Generator activated !"));
		Assert.Contains("play generator", Engine.Log);

		// After 2.5 s, a second tap on the same generator must neither count again nor replay its
		// sound.
		Engine.Run(2.5f);
		Scene.Tap(KeyCode.E);
		Assert.Equal(1, level.generators_activated);
		Assert.Equal(1, Count("play generator"));
	}

	/// <summary>
	/// The padlock ahead of the camera, the axe beside it, the fences and the chain.
	/// </summary>
	static GameObject Padlock(out GameObject axe, out Level2 level, out NewObjectiveLvl0 goal)
	{
		GameObject padlock = Thing("Padlock", typeof(ActiveCadenasAndGenerator));
		padlock.GetComponent<ActiveCadenasAndGenerator>().isCadenas = true;
		padlock.GetComponent<ActiveCadenasAndGenerator>().keySound = Scene.Clip("key");
		axe = Scene.Add("Axe", typeof(BoxCollider), typeof(Renderer), typeof(ActiveCadenasAndGenerator));
		// Placed 10 units to the side, so it is off the camera's line until LookAt(axe).
		axe.transform.position = new Vector3(10, 0, 2);
		axe.GetComponent<ActiveCadenasAndGenerator>().isAxe = true;
		level = Lvl2();
		level.axeObject = axe;
		goal = Scene.Add("ObjectiveNotificator", typeof(NewObjectiveLvl0)).GetComponent<NewObjectiveLvl0>();
		Scene.GameJolt();
		// Found by name later; opening the padlock is expected to switch it off.
		new GameObject("chain");
		// Both fences get 2 s opening clips, so the opening shows up in the log as animation
		// lines.
		Scene.Add("tallfence1", typeof(Animation)).animation.AddClip("BarrierLvl2Opening2", 2);
		Scene.Add("tallfence2", typeof(Animation)).animation.AddClip("BarrierLvl2Opening1", 2);
		Engine.Frame();
		return padlock;
	}

	[Fact]
	public void ThePadlockIsLockedUntilTheAxeIsTakenThenAClickOpensIt()
	{
		GameObject axe, chain;
		Level2 level;
		NewObjectiveLvl0 goal;
		GameObject padlock = Padlock(out axe, out level, out goal);
		chain = GameObject.Find("chain");
		// A locked try shows the message and counts one try in CadenasClicksCount.
		Scene.Tap(KeyCode.E);
		Assert.True(Scene.Shows("It looks locked..."));
		Assert.Equal(1, PlayerPrefs.GetInt("CadenasClicksCount", 0));

		LookAt(axe);
		Scene.Tap(KeyCode.E);
		Assert.True(level.axeTaken);
		Assert.False(axe.active);
		Assert.Equal("Break the padlock with your axe", goal.gText);

		// After waiting 2 s the camera turns back to the padlock; the left click then hides the
		// chain, plays both fence animations and the key sound, and shows "Escape!".
		Engine.Run(2);
		LookAt(padlock);
		Scene.Tap(KeyCode.Mouse0);
		Assert.False(chain.active);
		Assert.Contains("animation BarrierLvl2Opening2", Engine.Log);
		Assert.Contains("animation BarrierLvl2Opening1", Engine.Log);
		Assert.Contains("play key", Engine.Log);
		Assert.True(Scene.Shows("Escape!"));
	}

	[Fact]
	public void LockedPadlockTriesGiveTheTrophyOnlyAtExactlyTen()
	{
		GameObject axe;
		Level2 level;
		NewObjectiveLvl0 goal;
		Padlock(out axe, out level, out goal);
		// Starting from 8, the second of two quick taps falls while the line still fades and is
		// ignored, which gives 9. After 2 s the next try makes 10 and logs the trophy, and an
		// eleventh try does not log it again.
		PlayerPrefs.SetInt("CadenasClicksCount", 8);
		Scene.Tap(KeyCode.E);
		Scene.Tap(KeyCode.E);
		Assert.Equal(9, PlayerPrefs.GetInt("CadenasClicksCount", 0));
		Assert.DoesNotContain("trophy 36696", Engine.Log);
		Engine.Run(2);
		Scene.Tap(KeyCode.E);
		Assert.Equal(10, PlayerPrefs.GetInt("CadenasClicksCount", 0));
		Assert.Contains("trophy 36696", Engine.Log);
		Engine.Run(2);
		Scene.Tap(KeyCode.E);
		Assert.Equal(11, PlayerPrefs.GetInt("CadenasClicksCount", 0));
		Assert.Equal(1, Count("trophy 36696"));
	}

	[Fact]
	public void OnlyALeftClickWithTheAxeOpensThePadlockAndTheFencesMoveOnce()
	{
		GameObject axe;
		Level2 level;
		NewObjectiveLvl0 goal;
		Padlock(out axe, out level, out goal);
		GameObject chain = GameObject.Find("chain");
		// Without the axe, a left click neither opens the padlock nor counts as a try.
		Scene.Tap(KeyCode.Mouse0);
		Assert.True(chain.active);
		Assert.Equal(0, PlayerPrefs.GetInt("CadenasClicksCount", 0));

		// With axeTaken set directly, E neither reports the lock nor opens it; only the left click
		// opens it. A second click 0.5 s later must not replay the fences or throw.
		level.axeTaken = true;
		Scene.Tap(KeyCode.E);
		Assert.True(chain.active);
		Assert.False(Scene.Shows("It looks locked..."));
		Scene.Tap(KeyCode.Mouse0);
		Assert.False(chain.active);
		Engine.Run(0.5f);
		Scene.Tap(KeyCode.Mouse0);
		Assert.Equal(1, Count("animation BarrierLvl2Opening2"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception"));
	}

	[Fact]
	public void TakingTheKeyPointsToTheRadioTowerAndEnablesTheRadio()
	{
		GameObject key = Thing("Key", typeof(lvl0_AddKeyToInventory));
		lvl0_AddKeyToInventory pickup = key.GetComponent<lvl0_AddKeyToInventory>();
		LevelController2 level = Scene.Add("Player", typeof(LevelController2)).GetComponent<LevelController2>();
		level.enabled = false;
		lvl0_TurnBackAudio radio = Scene.Add("Building", typeof(lvl0_TurnBackAudio)).GetComponent<lvl0_TurnBackAudio>();
		radio.enabled = false;
		Scene.Add("ObjectiveNotificator", typeof(NewObjectiveLvl0));
		pickup.newObjectiveSound = Scene.Clip("objective");
		pickup.playerObject = level.gameObject;
		pickup.keyObject = key;
		pickup.keepingSlenderObject = new GameObject("KeepingSlender");
		pickup.buildingObject = radio.gameObject;
		Engine.Frame();
		// Taking the key is expected to destroy it, set the level's objective, enable the disabled
		// radio script, hide KeepingSlender, and announce the new goal with its sound.
		Scene.Tap(KeyCode.E);
		Assert.True(key == null);
		Assert.Equal("Goal - Find the radio tower", level.currentObjective);
		Assert.True(radio.enabled);
		Assert.False(pickup.keepingSlenderObject.active);
		Assert.True(Scene.Shows("Find the radio tower"));
		Assert.Contains("play objective", Engine.Log);
	}

	[Fact]
	public void TheDoorOpensOnceAndHoldsThePlayer()
	{
		GameObject handle = Thing("DoorHandle", typeof(lvl4_doorInteract));
		Scene.Add("Door", typeof(Animation)).animation.AddClip("Lvl4DoorOpening", 2);
		GameObject player = new GameObject("AdvancedPlayer");
		GameObject next = new GameObject("EndingPart");
		next.SetActive(false);
		handle.GetComponent<lvl4_doorInteract>().engageScript = next;
		Engine.Frame();
		// While looking away, E must not start the door animation.
		LookAway();
		Scene.Tap(KeyCode.E);
		Assert.Equal(0, Count("animation Lvl4DoorOpening"));

		LookAt(handle);
		Scene.Tap(KeyCode.E);
		Assert.Equal(1, Count("animation Lvl4DoorOpening"));
		Assert.True(next.active);
		// The player is moved away on purpose: the next frame is expected to pull it to a fixed
		// position, facing almost straight up, whatever its position was before.
		player.transform.position = new Vector3(3, 0, -3);
		Engine.Frame();
		Assert.Equal(0.2984754f, player.transform.position.x, 4);
		Assert.Equal(0.58f, player.transform.position.y, 4);
		Assert.Equal(4.378415f, player.transform.position.z, 4);
		Vector3 facing = player.transform.rotation * Vector3.forward;
		Assert.Equal(1f, facing.y, 2);
		Assert.Equal(0.03f, facing.z, 2);
		// After 3 s, a further tap does not reopen the door.
		Engine.Run(3);
		Scene.Tap(KeyCode.E);
		Assert.Equal(1, Count("animation Lvl4DoorOpening"));
	}

	const string Prompt = "Press 'Left Mouse' to interact";
	const string Locked = "That door seems to be locked, i think there is another way to enter";

	/// <summary>
	/// Builds a 3-unit trigger door and a player tagged "Player" at z 10, where the first check of
	/// each test expects no prompt; one frame has run when the player is returned.
	/// </summary>
	static GameObject LockedDoor()
	{
		Engine.Reset();
		GameObject door = Scene.Add("HouseDoor", typeof(BoxCollider), typeof(InteractionDoor));
		door.GetComponent<BoxCollider>().isTrigger = true;
		door.GetComponent<BoxCollider>().size = new Vector3(3, 3, 3);
		GameObject player = Scene.Add("AdvancedPlayer", typeof(BoxCollider));
		player.tag = "Player";
		player.transform.position = new Vector3(0, 0, 10);
		door.GetComponent<InteractionDoor>().doorLockedSound = Scene.Clip("locked");
		door.GetComponent<InteractionDoor>().playerObject = player;
		Engine.Frame();
		return player;
	}

	[Fact]
	public void InTheDoorsTriggerAClickSaysItIsLocked()
	{
		GameObject player = LockedDoor();
		Assert.False(Scene.Shows(Prompt));
		player.transform.position = new Vector3(0, 0, 1);
		Engine.Frame();
		Assert.True(Scene.Shows(Prompt));
		// Clicking inside the trigger plays the locked sound and replaces the prompt with the
		// locked message.
		Scene.Tap(KeyCode.Mouse0);
		Assert.Contains("play locked", Engine.Log);
		Assert.True(Scene.Shows(Locked));
		Assert.False(Scene.Shows(Prompt));
	}

	[Fact]
	public void TheDoorPromptIsForThePlayerInsideAndReturnsOnlyAfterLeaving()
	{
		GameObject player = LockedDoor();
		Scene.Tap(KeyCode.Mouse0);
		// An untagged collider inside the trigger gets no prompt, and its click does nothing.
		player.tag = "Untagged";
		player.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.False(Scene.Shows(Prompt));
		Scene.Tap(KeyCode.Mouse0);
		Assert.DoesNotContain("play locked", Engine.Log);

		// Retagging while still inside is enough for the next click to report the lock. After
		// leaving, nothing is drawn, and coming back shows the prompt again.
		player.tag = "Player";
		Engine.Frame();
		Scene.Tap(KeyCode.Mouse0);
		Engine.Run(0.5f);
		Assert.True(Scene.Shows(Locked));
		Assert.False(Scene.Shows(Prompt));
		player.transform.position = new Vector3(0, 0, 10);
		Engine.Frame();
		Assert.Empty(Engine.Drawn);
		player.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(Scene.Shows(Prompt));
	}

	[Fact]
	public void TheOutlineIsWhiteWhileHoveredAndClearAfter()
	{
		GameObject thing = Thing("Barrel", typeof(highlight_white));
		Engine.Frame();
		// While the thing is ahead of the camera its outline colour is white; after looking away
		// the outline alpha is 0.
		Color hover = thing.renderer.material.GetColor("_OutlineColor");
		Assert.Equal(Color.white, hover);
		LookAway();
		Assert.Equal(0, thing.renderer.material.GetColor("_OutlineColor").a);
	}
}
