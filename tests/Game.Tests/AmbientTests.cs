/*
 * xUnit tests for the game's ambient scripts: footsteps, music, rotators, the engineer's
 * animation, fading and particle explosions. Engine state is static and shared, so each test
 * starts with Engine.Reset, directly or through a helper. A test then builds objects with
 * Scene.Add and moves time on with Engine.Run or Engine.Frame. Keys go in through Engine.Press and
 * Engine.Release, and the test checks Engine.Log, transforms and components.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AmbientTests
{
	/// <summary>
	/// Counts Awake calls across all instances in a static field. Instantiate sends Awake to every
	/// MonoBehaviour clone, so a test zeroes the count after building the original and then counts
	/// only the clones.
	/// </summary>
	public class Spawned : MonoBehaviour
	{
		public static int count;
		void Awake() { count++; }
	}

	/// <summary>
	/// Two decimal places absorb the float error of the quaternion math.
	/// </summary>
	static void Near(Vector3 want, Vector3 got)
	{
		Assert.Equal(want.x, got.x, 2);
		Assert.Equal(want.y, got.y, 2);
		Assert.Equal(want.z, got.z, 2);
	}

	/// <summary>
	/// Where the object's local forward axis points after its rotation.
	/// </summary>
	static Vector3 Facing(GameObject go) { return go.transform.rotation * Vector3.forward; }

	static AmbianceFootsteps Footsteps()
	{
		AmbianceFootsteps steps = Scene.Add("Footsteps", typeof(AudioSource), typeof(AmbianceFootsteps)).GetComponent<AmbianceFootsteps>();
		// Fills every slot of the array the script created, so each pick plays a named clip.
		for (int i = 0; i < steps.sound.Length; i++) steps.sound[i] = Scene.Clip("step" + i);
		return steps;
	}

	[Fact]
	public void FootstepsPlayAClipAtOnceThenEvery20s()
	{
		Engine.Reset();
		Footsteps();
		Engine.Run(0.1f);
		// The first clip plays within 0.1 s. Nothing more plays up to 19.9 s, and the second clip
		// plays by 20.1 s.
		Assert.Single(Engine.Log);
		Engine.Run(19.8f);
		Assert.Single(Engine.Log);
		Engine.Run(0.2f);
		Assert.Equal(2, Engine.Log.Count);
		Assert.All(Engine.Log, l => Assert.StartsWith("play step", l));
	}

	[Fact]
	public void FootstepsPickEveryClipOfTheirArray()
	{
		Engine.Reset();
		Random.seed = 1;
		AmbianceFootsteps steps = Footsteps();
		for (int i = 0; i < 60; i++) steps.PlayClipAndChange();
		// Sixty calls with seed 1 must produce six different log lines.
		Assert.Equal(6, new HashSet<string>(Engine.Log).Count);
	}

	[Fact]
	public void MusicLoopsTheFirstTrackAndSwapsOnRequest()
	{
		Engine.Reset();
		MusicManager music = Scene.Add("Music", typeof(MusicManager)).GetComponent<MusicManager>();
		music.musicClips = new[] { Scene.Clip("track0", 2), Scene.Clip("track1", 2), Scene.Clip("track2", 2), Scene.Clip("track3", 2) };
		Engine.Frame();
		Assert.Equal(new[] { "play track0" }, Engine.Log);

		music.PlayMusicTrack(2);
		Engine.Run(5);
		Assert.Equal(new[] { "play track0", "play track2" }, Engine.Log);
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void MusicWarnsBelowFourTracksAndFailsWithNone()
	{
		Engine.Reset();
		Scene.Add("Two", typeof(MusicManager)).GetComponent<MusicManager>().musicClips = new[] { Scene.Clip("a"), Scene.Clip("b") };
		Scene.Add("None", typeof(MusicManager)).GetComponent<MusicManager>().musicClips = new AudioClip[0];
		Engine.Frame();
		// The two-track object warns and still plays "a". The empty one warns and then throws, and
		// the engine logs the exception as the fourth entry.
		Assert.Equal(new[] { "Need 4 Music Tracks in the Inspector", "play a", "Need 4 Music Tracks in the Inspector" }, Engine.Log.GetRange(0, 3));
		Assert.StartsWith("exception IndexOutOfRangeException", Engine.Log[3]);
	}

	[Fact]
	public void RotatorTurnsItsEnabledAxis60DegreesASecond()
	{
		Engine.Reset();
		GameObject fan = Scene.Add("Fan", typeof(RotatorScript));
		fan.GetComponent<RotatorScript>().AxisY = true;
		// 60 degrees a second for 1.5 s is 90 degrees about Y, which turns forward (0,0,1) to
		// right (1,0,0) and leaves up unchanged.
		Engine.Run(1.5f);
		Near(Vector3.right, Facing(fan));
		Near(Vector3.up, fan.transform.rotation * Vector3.up);
	}

	static rotater Spinner(bool manual)
	{
		Engine.Reset();
		rotater spin = Scene.Add("Spinner", typeof(rotater)).GetComponent<rotater>();
		spin.transform.position = new Vector3(3, 0, 0);
		spin.manual = manual;
		spin.xSpeed = 90;
		spin.ySpeed = 0;
		spin.zSpeed = 0;
		return spin;
	}

	[Fact]
	public void RotaterTurnsInPlaceWithXSpeedAboutTheUpAxis()
	{
		rotater spin = Spinner(false);
		Engine.Run(1);
		Near(Vector3.right, Facing(spin.gameObject));
		// The position stays at (3,0,0), so the object turns in place rather than orbiting the
		// origin.
		Near(new Vector3(3, 0, 0), spin.transform.position);
	}

	[Fact]
	public void ManualRotaterTurnsOnlyWhileAnAxisIsHeld()
	{
		rotater spin = Spinner(true);
		spin.ySpeed = 90;
		Engine.Run(1);
		// With no key held, ySpeed 90 turns nothing.
		Near(Vector3.forward, Facing(spin.gameObject));

		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Engine.Release(KeyCode.W);
		// One second with W held turns forward 90 degrees to (0,-1,0).
		Near(Vector3.down, Facing(spin.gameObject));
	}

	/// <summary>
	/// Input holds back the release of a key pressed in the same frame, so the frame still sees
	/// every key as down and held.
	/// </summary>
	static void Chord(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys) Engine.Press(key);
		foreach (KeyCode key in keys) Engine.Release(key);
		Engine.Frame();
	}

	static GameObject Engineer()
	{
		Engine.Reset();
		GameObject engineer = Scene.Add("Engineer", typeof(Animation), typeof(EngineerAnim));
		engineer.animation.AddClip("walk", 1);
		engineer.animation.AddClip("idle", 1);
		Engine.Frame();
		return engineer;
	}

	[Fact]
	public void EngineerIdlesOnZQSAndWalksWithD()
	{
		Engineer();
		Chord(KeyCode.Z, KeyCode.Q, KeyCode.S);
		Assert.Equal(new[] { "animation idle" }, Engine.Log);
		Chord(KeyCode.Z, KeyCode.Q, KeyCode.S, KeyCode.D);
		Assert.Equal(new[] { "animation idle", "animation walk" }, Engine.Log);
	}

	[Fact]
	public void EngineerPlaysOnlyWhileTheKeysAreHeldTogether()
	{
		Engineer();
		Chord(KeyCode.Z, KeyCode.Q);
		Chord(KeyCode.S, KeyCode.D);
		// Pairs in separate frames never put all keys down at once.
		Assert.Empty(Engine.Log);
		// A pressed key stays held until released, so Z from an earlier frame still counts when Q
		// and S join.
		Engine.Press(KeyCode.Z);
		Engine.Frame();
		Engine.Press(KeyCode.Q);
		Engine.Press(KeyCode.S);
		Engine.Frame();
		Assert.Equal("animation idle", Engine.Log[^1]);
		Engine.Press(KeyCode.D);
		Engine.Frame();
		Assert.Equal("animation walk", Engine.Log[^1]);
	}

	[Fact]
	public void FadeInStartsOpaqueFadesAndGoesAfter10s()
	{
		Engine.Reset();
		GameObject ghost = Scene.Add("Ghost", typeof(Renderer), typeof(FadeIn));
		ghost.renderer.material.color = new Color(1, 1, 1, 0.3f);
		Engine.Run(5);
		// After 5 s alpha reads 0.5, whatever the 0.3 set above.
		Assert.Equal(0.5f, ghost.renderer.material.color.a, 2);
		Engine.Run(4.9f);
		// Object == treats a destroyed object as null, so this tells when the object is gone:
		// between 9.9 s and 10.1 s.
		Assert.False(ghost == null);
		Engine.Run(0.2f);
		Assert.True(ghost == null);
	}

	static Particle Spark(float energy, float x) { return new Particle { energy = energy, position = new Vector3(x, 0, 0) }; }

	static ParticleEmitter Emitter()
	{
		Engine.Reset();
		GameObject fx = Scene.Add("Fireworks", typeof(ParticleEmitter), typeof(findcollideparticles));
		ParticleEmitter emitter = fx.GetComponent<ParticleEmitter>();
		emitter.particles = new[] { Spark(5, 1), Spark(20, 2), Spark(10, 3) };
		return emitter;
	}

	[Fact]
	public void SpentParticlesBurstIntoExplosionsAndVanish()
	{
		ParticleEmitter emitter = Emitter();
		GameObject blast = Scene.Add("Blast", typeof(Spawned));
		emitter.GetComponent<findcollideparticles>().explosionObject = blast.transform;
		Spawned.count = 0;
		Engine.Frame();
		Assert.Equal(2, Spawned.count);
		// Instantiate names clones with "(Clone)", and Find returns the first, at x 1.
		Near(new Vector3(1, 0, 0), GameObject.Find("Blast(Clone)").transform.position);
		// The particles at x 1 and 3, with energies 5 and 10, explode; only energy 20 remains.
		Assert.Equal(20, Assert.Single(emitter.particles).energy);
	}

	[Fact]
	public void WithoutAnExplosionObjectSpentParticlesJustVanish()
	{
		ParticleEmitter emitter = Emitter();
		Engine.Frame();
		// Without an explosionObject nothing is logged, yet the same particles are still removed.
		Assert.Empty(Engine.Log);
		Assert.Equal(20, Assert.Single(emitter.particles).energy);
	}
}
