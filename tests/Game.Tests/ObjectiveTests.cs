/*
 * Exercises the objective and paper-collection scripts by building small scenes in code, advancing
 * the engine frame by frame and checking what is drawn, logged and toggled. The helpers set up
 * shared state that the collection tests rely on. Collector resets the engine, stores the interact
 * key preference and adds the input manager before the player, and each paper test then lays out
 * tagged boxes along the z axis in front of that player. The frames run between input taps let the
 * scripts react before the assertions read their state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectiveTests
{
	/// <summary>
	/// Boxes are solid unless asked to be triggers, so a solid box also blocks a ray aimed past it.
	/// </summary>
	static GameObject Box(string name, Vector3 at, bool trigger = false)
	{
		GameObject go = Scene.Add(name, typeof(BoxCollider));
		go.GetComponent<BoxCollider>().isTrigger = trigger;
		go.transform.position = at;
		return go;
	}

	/// <summary>
	/// Papers sit on the z axis straight ahead of a player at the origin, so z is the distance the
	/// pick-up check measures.
	/// </summary>
	static GameObject Paper(float z)
	{
		GameObject paper = Box("Paper", new Vector3(0, 0, z));
		paper.tag = "Paper";
		return paper;
	}

	/// <summary>
	/// The interact key preference is stored before the input manager exists, so the manager sees
	/// "E" when it is set up.
	/// </summary>
	static CollectPapers Collector(bool withLevel)
	{
		Engine.Reset();
		PlayerPrefs.SetString("InteractKey", "E");
		Scene.Inputs();
		GameObject player = Scene.Add("Player");
		// The level controller is present but disabled, so its own update logic stays out of the
		// test while its collectedall flag can still be read.
		if (withLevel) player.AddComponent<LevelController>().enabled = false;
		return player.AddComponent<CollectPapers>();
	}

	[Fact]
	public void NotificatorShowsTheGoalAndFadeTextFadesIt()
	{
		Engine.Reset();
		ObjectiveNotificator note = Scene.Add("ObjectiveNotificator", typeof(GUIText), typeof(ObjectiveNotificator)).GetComponent<ObjectiveNotificator>();
		note.goaltext = "Find the exit";
		Engine.Frame();
		// One frame is enough for the notificator to draw its fixed heading, blank lines and goal
		// as a single label of non-zero size.
		Assert.Contains(Engine.Drawn, d => d.text == "Objective Updated \n \n Find the exit" && d.rect.width > 0 && d.rect.height > 0);

		note.StartCoroutine(note.FadeText());
		Engine.Run(3.9f);
		// Through 3.9 s of the fade coroutine the text is still fully opaque.
		Assert.Equal(1f, note.guiText.material.color.a);
		Engine.Run(2.1f);
		// By 6 s the alpha has only begun to drop, to about 0.99.
		Assert.InRange(note.guiText.material.color.a, 0.985f, 0.995f);
	}

	[Fact]
	public void UpdateObjectivePlaysShowsAndFadesTheNewGoal()
	{
		Engine.Reset();
		NewObjectiveLvl0 note = Scene.Add("ObjectiveNotificator", typeof(NewObjectiveLvl0)).GetComponent<NewObjectiveLvl0>();
		note.newObjectiveSound = Scene.Clip("objective");
		Engine.Frame();
		// Nothing is drawn until UpdateObjective is called.
		Assert.False(Scene.Shows("Objective updated !"));

		note.gText = "Open the door";
		note.UpdateObjective();
		Engine.Frame();
		Assert.Contains("play objective", Engine.Log);
		Assert.True(Scene.Shows("Objective updated !") && Scene.Shows("Open the door"));
		Engine.Run(3.2f);
		Assert.True(Scene.Shows("Open the door"));
		// At 3.2 s the goal is partly faded, and by 4 s it is no longer drawn at all.
		Assert.InRange(note.color.a, 0.01f, 0.99f);
		Engine.Run(0.8f);
		Assert.False(Scene.Shows("Open the door"));
	}

	[Fact]
	public void MonologueShowsTheOpeningLineAndFadesItAfter1s()
	{
		Engine.Reset();
		Scene.Add("Monologue", typeof(Monologue01));
		Engine.Frame();
		const string line = "Where am I !? I can't remember how I came there...";
		Assert.True(Scene.Shows(line));
		Engine.Run(1.2f);
		Assert.True(Scene.Shows(line));
		// The line stays for the first 1.2 s and is gone by 2 s, and the script logs that its fade
		// finished.
		Engine.Run(0.8f);
		Assert.False(Scene.Shows(line));
		Assert.Contains("Fading complete!", Engine.Log);
	}

	[Fact]
	public void ObjectiveStagesRunFromExploreToNotesToTheCarAndTheEndMakerLoadsMenu()
	{
		Engine.Reset();
		Scene.Inputs();
		GameObject player = Scene.Add("Player", typeof(BoxCollider), typeof(CollectPapers), typeof(Objective));
		Objective objective = player.GetComponent<Objective>();
		objective.explodeSound = Scene.Clip("explode");
		// Both markers start as triggers well away from the player; each stage is entered by
		// moving a marker onto the player's box at the origin.
		objective.objective2Maker = Box("objective2Maker", new Vector3(0, 0, 10), true);
		objective.objectiveENDMaker = Box("objectiveENDMaker", new Vector3(0, 0, 20), true);
		objective.objectiveENDMaker.SetActive(false);
		GameObject enemy = new GameObject("Enemy");
		Engine.Frame();
		Assert.True(Scene.Shows("Explore the area to find clues"));

		objective.objective2Maker.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(Scene.Shows("Find the notes"));

		// Four papers finish the notes stage; a second frame is run because Unity destroys objects
		// only after the frame in which Destroy is called.
		player.GetComponent<CollectPapers>().papers = 4;
		Engine.Frame();
		Engine.Frame();
		Assert.True(enemy == null);
		Assert.False(objective.objective2Maker.active);
		Assert.True(objective.objectiveENDMaker.active);
		// The explosion is logged exactly once across both frames, so the stage change does not
		// repeat.
		Assert.Single(Engine.Log, "play explode");
		Assert.True(Scene.Shows("Go back to your car to get out of the place"));

		objective.objectiveENDMaker.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Contains("load level menu", Engine.Log);
	}

	[Fact]
	public void CollectingTheEighthPaperSetsTheLevelsCollectedAll()
	{
		CollectPapers collector = Collector(true);
		// Eight papers are spaced half a unit apart from z = 1 to z = 4.5, all inside the
		// five-unit reach.
		GameObject[] papers = Enumerable.Range(0, 8).Select(i => Paper(1 + 0.5f * i)).ToArray();
		Engine.Frame();
		// Each tap takes one paper, so after seven taps the count is 7 and collectedall is still
		// false.
		for (int i = 0; i < 7; i++) Scene.Tap(KeyCode.E);
		Assert.Equal(7, collector.papers);
		Assert.False(collector.GetComponent<LevelController>().collectedall);
		Scene.Tap(KeyCode.E);
		Assert.True(papers.All(p => !p.active));
		Assert.True(collector.GetComponent<LevelController>().collectedall);
	}

	[Fact]
	public void OnlyAPaperInSightWithinFiveUnitsIsTakenAndOnlyWithTheInteractKey()
	{
		CollectPapers collector = Collector(false);
		// At 5.6 units this paper is just past the reach; moving it to 5.4 brings it inside.
		GameObject far = Paper(5.6f);
		Engine.Frame();
		Scene.Tap(KeyCode.E);
		Assert.True(far.active);

		far.transform.position = new Vector3(0, 0, 5.4f);
		Scene.Tap(KeyCode.F);
		Assert.True(far.active);
		// A solid crate at z = 2 lies between the player and the paper, so the paper is out of
		// sight even though it is within reach.
		Box("Crate", new Vector3(0, 0, 2));
		Scene.Tap(KeyCode.E);
		Assert.True(far.active);
		Assert.Equal(0, collector.papers);

		// The extra frame lets the deferred destroy of the crate take effect before the next tap.
		Object.Destroy(GameObject.Find("Crate"));
		collector.papers = 7;
		Engine.Frame();
		Scene.Tap(KeyCode.E);
		Assert.False(far.active);
		Assert.Equal(8, collector.papers);
		// With no level controller on the player, reaching the eighth paper still must not log an
		// exception.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception"));
	}
}
