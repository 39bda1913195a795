/*
 * Plays the level's ending as one timed sequence and then loads lvl6. Start steps through cameras,
 * objects, sounds and animations at fixed delays and sets isExplosion 30 seconds in. Two seconds
 * later it counts the kill and loads the next level. From the moment isExplosion is set until the
 * load, Update keeps raising bloom and blur on the second camera every frame.
 */
using UnityEngine;
using System.Collections;

public class lvl5EndScene : MonoBehaviour
{
    public GameObject endCam;
    public GameObject endCam2;
    public GameObject Enemy;
    public GameObject Keys;
    public GameObject SpawnedPartOne;
    public GameObject SpawnedPartTwo;
    public GameObject Engine;
    public GameObject Scream;
    public GameObject Car;
    public GameObject EngineSound;
    public bool isExplosion = false;
    // The growth that the whole-number blur iterations and downsample can't take yet.
    private float blurGrowth;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so each yield pauses the sequence. Counted
	/// from when this component starts, the waits end at 4, 5, 8, 10, 30 and 32 seconds.
	/// </summary>
	public IEnumerator Start()
    {
        endCam.animation.Play("Lvl5DeadCam");
        yield return new WaitForSeconds(4f);

        Enemy.SetActive(true);
        Keys.audio.Play();
        SpawnedPartOne.SetActive(true);
        SpawnedPartTwo.SetActive(true);

        yield return new WaitForSeconds(1f);
        Engine.audio.Play();

        yield return new WaitForSeconds(3f);
        Scream.audio.Play();
        
        // Switches view by disabling the first camera's Camera component and activating endCam2.
        Camera myCamScript = (Camera)endCam.GetComponent(typeof(Camera));
        myCamScript.enabled = false;
        endCam2.SetActive(true);
        Engine.audio.Stop();
        EngineSound.audio.Play();

        Car.animation.Play("Lvl5JeepEndAnim");

        yield return new WaitForSeconds(2f);

        Engine.audio.Stop();
        EngineSound.audio.Play();

        yield return new WaitForSeconds(20f);
        isExplosion = true;

        yield return new WaitForSeconds(2f);

        GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
        // Increments the stored kill count. The trophy fires only when the count is exactly 1,
        // which happens only the first time this ending is reached.
        PlayerPrefs.SetInt("KillsCount", (PlayerPrefs.GetInt("KillsCount", 0) + 1));
        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("KillsCount", 0) == 1) myGJScript.UnlockTrophy(12498u);

        Application.LoadLevel("lvl6");
    }

    public void Update()
    {
        if (isExplosion == true)
        {
            Bloom myBloomScript = (Bloom)endCam2.GetComponent(typeof(Bloom));
            myBloomScript.enabled = true;

            // Per second, bloom intensity rises by 10 and the threshold falls by 0.5, so the image
            // brightens steadily until the level loads.
            myBloomScript.bloomIntensity = myBloomScript.bloomIntensity + (Time.deltaTime * 10);
            myBloomScript.bloomThreshhold = myBloomScript.bloomThreshhold - (Time.deltaTime * 0.5f);

            Blur myBlurScript = (Blur)endCam2.GetComponent(typeof(Blur));
            myBlurScript.enabled = true;

            // Worked example at a deltaTime of 0.1: blurGrowth goes 0.4, 0.8, 1.2. On the third
            // frame, iterations and downsample each gain 1 and 0.2 is carried over.
            blurGrowth = blurGrowth + (Time.deltaTime * 4);
            myBlurScript.blurIterations = myBlurScript.blurIterations + (int)blurGrowth;
            myBlurScript.blurSize = myBlurScript.blurSize + (Time.deltaTime * 4);
            myBlurScript.downsample = myBlurScript.downsample + (int)blurGrowth;
            blurGrowth = blurGrowth - (int)blurGrowth;
        }
    }
}
