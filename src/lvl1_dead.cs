/*
 * Handles the player's death in level one. Start picks one of four hints at random, plays the
 * death sound at this object's position, waits for the clip's length, then sets showLoadingLvl and
 * loads "lvl1" asynchronously. OnGUI draws nothing until that flag is set. After that it draws a
 * full-screen background, the logo, a loading label and the chosen hint.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl1_dead : MonoBehaviour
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
        // With int arguments, Range excludes the maximum, so the index is 0 to 3 and exactly one
        // of the four branches below sets tipString.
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

        AudioSource.PlayClipAtPoint(deadSound, transform.position);
        print("Player is dead !");
        yield return new WaitForSeconds(deadSound.length);
        print("Reload Level because of dead player");
        showLoadingLvl = true;
        Application.LoadLevelAsync("lvl1");
        yield break;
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
