/*
 * Death handler that also distorts the camera and counts deaths. Start picks a random hint and
 * increments the KillsCount preference. It unlocks a trophy when the count is 1, waits four
 * seconds, then loads "lvl1" synchronously. Meanwhile Update writes random values into the
 * FPSCamera's vignette, overlay and field of view every frame. OnGUI shows the loading screen once
 * showLoadingLvl is set.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl1_deadeffect : MonoBehaviour
{
    public int tipIndex;

    public string tipString;

    public Texture backIMG;

    public Texture myLogo;

    public AudioClip deadSound;

    public GUISkin mySkin;

    public bool showLoadingLvl;

    public virtual System.Collections.IEnumerator Start()
    {
        tipIndex = UnityEngine.Random.Range(0, 4);

        if (tipIndex == 0)
        {
            tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
        }

        if (tipIndex == 1)
        {
            tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
        }

        if (tipIndex == 2)
        {
            tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
        }

        if (tipIndex == 3)
        {
            tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";
        }

        GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
        // The count is stored in PlayerPrefs, and Save writes it out before the scene change.
        // Because the check below tests for exactly 1, the trophy call happens only on the first
        // death counted.
        PlayerPrefs.SetInt("KillsCount", PlayerPrefs.GetInt("KillsCount", 0) + 1);
        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("KillsCount", 0) == 1)
        {
            myGJScript.UnlockTrophy(36693);
        }

        yield return new WaitForSeconds(4);
        showLoadingLvl = true;
        Application.LoadLevel("lvl1");
        yield break;
    }

    public virtual void Update()
    {
        GameObject mainCam = GameObject.Find("FPSCamera");
        Vignetting camVign = (Vignetting)mainCam.GetComponent(typeof(Vignetting));
        camVign.intensity = 4;
        // New random values every frame make the image flicker. Integer Range excludes the
        // maximum, so aberration runs 200 to 999, overlay 5 to 14, and field of view 30 to 69.
        int chromRAND = UnityEngine.Random.Range(200, 1000);
        camVign.chromaticAberration = chromRAND;
        ScreenOverlay camOver = (ScreenOverlay)mainCam.GetComponent(typeof(ScreenOverlay));
        int overRAND = UnityEngine.Random.Range(5, 15);
        camOver.intensity = overRAND;
        Camera theCam = (Camera)mainCam.GetComponent(typeof(Camera));
        int fovRand = UnityEngine.Random.Range(30, 70);
        theCam.fieldOfView = fovRand;
    }

    public virtual void OnGUI()
    {
        if (showLoadingLvl)
        {
            GUI.skin = mySkin;
            Screen.lockCursor = true;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
            GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
            GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");

            GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), tipString);
        }
    }
}
