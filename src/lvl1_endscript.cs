/*
 * Plays the end sequence of level one. Start picks a random hint, plays a door sound and waits for
 * its length, then plays a second sound. After 18 seconds it shows a full-screen image for one
 * second, then sets LoadNextLvl. Update loads the "lvl_logo" scene once that flag is set. OnGUI
 * locks the cursor on every pass and draws the image only while showScreamer is true.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl1_endscript : MonoBehaviour
{
    public AudioClip doorClosingSound;

    public AudioClip SlenderSounds;

    public bool isEndLvl;

    public bool LoadNextLvl;

    public int tipIndex;

    public string tipString;

    public Texture backIMG;

    public Texture myLogo;

    public GUISkin mySkin;

    public bool showScreamer;

    public Texture ScreamerTex;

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

        AudioSource.PlayClipAtPoint(doorClosingSound, transform.position);
        yield return new WaitForSeconds(doorClosingSound.length);
        AudioSource.PlayClipAtPoint(SlenderSounds, transform.position);
        // This is a fixed 18-second wait, not SlenderSounds.length, so the timing of the image
        // does not depend on that clip's duration.
        yield return new WaitForSeconds(18f);
        showScreamer = true;
        // The image stays up for one second before the flags that trigger the scene change are
        // set.
        yield return new WaitForSeconds(1);
        showScreamer = false;
        isEndLvl = true;
        LoadNextLvl = true;
        yield break;
    }

    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        Screen.lockCursor = true;

        if (showScreamer)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ScreamerTex);
        }
    }

    public virtual void Update()
    {
        if (LoadNextLvl)
        {
            Application.LoadLevel("lvl_logo");
        }
    }
}
