/*
 * Tracks a draining health value and turns it into screen distortion. Other code calls
 * DecreaseHealth or IncreaseHealth each frame; both scale the change by frame time, clamp the
 * value and jitter the static texture. Update reads health every frame and picks a distortion band
 * for the camera effects. Start must run before the change methods, since it records the starting
 * health and the per-second drain they use.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerHealth : MonoBehaviour
{
	public float health;

	/// <summary>
	/// Seconds a full drain takes: Start divides the starting health by it to get the loss per
	/// second.
	/// </summary>
	public float healthDecayRate;

	private float healthDecayRateModifier;

	private float startingHealth;

	private float decayModifier;

	public bool isLvl1;

	public Renderer staticRenderer;

	public VortexEffect vortexscript;

	public PlayerHealth()
	{
		health = 100f;
		healthDecayRate = 5f;
		healthDecayRateModifier = 5f;
	}

	public virtual void Update()
	{
		GameObject gameObject = GameObject.Find("FPSCamera");
		Vignetting vignetting = (Vignetting)gameObject.GetComponent(typeof(Vignetting));
		ScreenOverlay screenOverlay = (ScreenOverlay)gameObject.GetComponent(typeof(ScreenOverlay));
		Camera camera = (Camera)gameObject.GetComponent(typeof(Camera));
		// Bands run low to high: up to 10, then (10,20], (20,40], (40,60], (60,80] and (80,100).
		// Each lower band widens the random aberration and field-of-view ranges, and the values
		// are rerolled every frame, so the view flickers.
		if (!(health > 10))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 1100);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(20, 80);
		}
		if (!(health > 20) && !(health <= 10))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 1000);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(25, 75);
		}
		if (!(health > 40) && !(health <= 20))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 900);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(30, 70);
		}
		if (!(health > 60) && !(health <= 40))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 800);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(35, 65);
		}
		if (!(health > 80) && !(health <= 60))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 650);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(40, 65);
		}
		if (!(health >= 100) && !(health <= 80))
		{
			vignetting.intensity = 4;
			vignetting.chromaticAberration = UnityEngine.Random.Range(100, 500);
			screenOverlay.intensity = UnityEngine.Random.Range(5, 15);
			camera.fieldOfView = UnityEngine.Random.Range(50, 60);
		}
		// Only exactly 100 restores the calm view; health above 100 matches no band and leaves the
		// last settings in place.
		if (health == 100)
		{
			vignetting.intensity = 0;
			vignetting.chromaticAberration = 0;
			screenOverlay.intensity = 4;
			camera.fieldOfView = 60;
		}
	}

	public virtual void Start()
	{
		startingHealth = health;
		// With the defaults, 100 / 5 = 20 health is lost per second, so a full bar empties in 5
		// seconds.
		decayModifier = startingHealth / healthDecayRate;
		// Step used by DecreaseHealthDecayRate: (5 - 3) / 7 ≈ 0.286 with the default rate.
		healthDecayRateModifier = (healthDecayRate - 3) / 7;
		GameObject gameObject;
		if (!staticRenderer)
		{
			Debug.LogWarning("No Static Renderer Object in the Inspector");
			gameObject = GameObject.Find("StaticObject");
			if (gameObject)
			{
				staticRenderer = gameObject.renderer;
			}
			else
			{
				Debug.LogWarning("No StaticObject found ....");
			}
		}
		Color color = staticRenderer.material.color;
		// Starts the static overlay fully transparent.
		color.a = 0;
		staticRenderer.material.color = color;
	}

	public virtual void DecreaseHealth()
	{
		health -= decayModifier * Time.deltaTime;
		if (!(health > 0))
		{
			health = 0;
			if (isLvl1)
			{
				LevelController levelController = (LevelController)GameObject.Find("Player").GetComponent(typeof(LevelController));
				levelController.isDead = true;
				lvl1_deadeffect deadEffect = (lvl1_deadeffect)GameObject.Find("FPSCamera").GetComponent(typeof(lvl1_deadeffect));
				deadEffect.enabled = true;
				ScreenOverlay screenOverlay = (ScreenOverlay)GameObject.Find("FPSCamera").GetComponent(typeof(ScreenOverlay));
				screenOverlay.enabled = true;
				Debug.Log("Dead!");
				// Clearing the flag makes the death sequence run only once, even while health
				// stays at zero.
				isLvl1 = false;
			}
		}
		OffsetMainTexture();
	}

	public virtual void IncreaseHealth()
	{
		health += decayModifier * Time.deltaTime;
		if (!(health < startingHealth))
		{
			health = startingHealth;
		}
		OffsetMainTexture();
	}

	public virtual void DecreaseHealthDecayRate()
	{
		healthDecayRate -= healthDecayRateModifier;
		// A shorter drain time means a faster loss: 5 → 4.714 gives about 21.2 health per second.
		decayModifier = startingHealth / healthDecayRate;
	}

	public virtual void OffsetMainTexture()
	{
		// New random offsets on each call make the static texture shift while health changes.
		float x = UnityEngine.Random.value;
		float y = UnityEngine.Random.value;
		staticRenderer.material.mainTextureOffset = new Vector2(x, y);
	}
}
