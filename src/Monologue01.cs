/*
 * Shows a one-line intro message as the scene starts. Start launches the fade coroutine, which
 * sets guiShow and full alpha on the shared color, waits the given seconds, then lowers alpha each
 * frame until it reaches zero. OnGUI draws the label with that color only while guiShow is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Monologue01 : MonoBehaviour
{
    public bool canCallFunction = true;

    public bool mouseActive;

    public Color color;

    public Font SFont;

    public bool guiShow;

    public virtual void Start()
    {
        color = Color.white;
        StartCoroutine(FadeOutAfterTime(1));
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator FadeOutAfterTime(float time)
    {
        // This is cleared here and set again only when the fade ends, so while it is false a fade
        // is running.
        canCallFunction = false;
        // Alpha starts at 1 and drops by 0.02 per frame, so the fade loop runs about 50 frames after
        // the initial wait.
        color.a = 1;
        guiShow = true;
        print("Début du temps");
        yield return new WaitForSeconds(time);
        print("Fin du temps");
        print("Fading");

        while (color.a > 0)
        {
            color.a = color.a - 0.02f;
            yield return null;
        }

        print("Fading complete!");
        guiShow = false;
        canCallFunction = true;
        yield break;
    }

    public virtual void OnGUI()
    {
        // The color and skin settings are applied on every GUI pass, so the label follows the
        // alpha as the coroutine changes it.
        GUI.color = this.color;
        GUI.skin.font = this.SFont;
        GUI.skin.label.fontSize = 20;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        if (guiShow)
        {
            GUI.Label(new Rect(0, Screen.height - 50, Screen.width - 20, 30), "Where am I !? I can't remember how I came there...");
        }
    }
}
