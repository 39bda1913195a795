/*
 * Lets the player collect an extra by hovering over this object and pressing the configured
 * interact key. Mouse enter and exit toggle an outline and mouseActive. When the key is pressed,
 * Update unlocks the extra through the ExtrasVerifer on extraVerif and starts the same timed fade
 * message used for the intro. canCallFunction stays false until the fade ends, so presses made
 * while the message shows do nothing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class extraInteract : MonoBehaviour
{
    public bool canCallFunction = true;

    public bool mouseActive;

    public Color color;

    public Font SFont;

    public bool guiShow;

    public GameObject extraVerif;

    public virtual void Start()
    {
        color = Color.white;
    }

    public virtual void Update()
    {
        // The InputManager object is looked up every frame. The interact key name is read from
        // PlayerPrefs and turned into a KeyCode by myInputs.
        myInputs myScript = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

        if (mouseActive && Input.GetKeyDown(myScript.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction)
        {
            ((ExtrasVerifer)extraVerif.GetComponent(typeof(ExtrasVerifer))).UnlockExtra();
            StartCoroutine(FadeOutAfterTime(1));
            print("Clicked on an Extra!");
        }
    }

    public virtual void OnMouseEnter()
    {
        renderer.material.SetColor("_OutlineColor", Color.white);
        mouseActive = true;
    }

    public virtual void OnMouseExit()
    {
        // The outline color is set with alpha 0.
        renderer.material.SetColor("_OutlineColor", new Color(255, 255, 255, 0));
        mouseActive = false;
    }

    public virtual IEnumerator FadeOutAfterTime(float time)
    {
        canCallFunction = false;
        // From 1 in steps of 0.02, the message fades over about 50 frames after the wait.
        color.a = 1;
        guiShow = true;
        yield return new WaitForSeconds(time);

        while (color.a > 0)
        {
            color.a = color.a - 0.02f;
            yield return null;
        }

        guiShow = false;
        canCallFunction = true;
        yield break;
    }

    public virtual void OnGUI()
    {
        GUI.color = this.color;
        GUI.skin.font = this.SFont;
        GUI.skin.label.fontSize = 20;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        if (guiShow)
        {
            GUI.Label(new Rect(0, Screen.height - 50, Screen.width - 20, 30), "Item added to extras !");
        }
    }
}
