/*
 * Pauses and resumes the game by setting Time.timeScale when the key saved as PauseKey is pressed.
 * It keeps the cursor locked except on the frame where Escape is pressed.
 */
using UnityEngine;

public class LookCursor : MonoBehaviour
{
    public bool paused;

    // Use this for initialization
    public void Start()
    {
        Screen.lockCursor = true;
    }

    // Update is called once per frame
    public void Update()
    {
        // This lookup runs every frame and needs an InputManager object that has a myInputs
        // component.
        myInputs gameInputs =
            (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

        if (Input.GetKeyDown(gameInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))) && !paused)
        {
            paused = true;
            Time.timeScale = 0f;
        }
        else if (Input.GetKeyDown(gameInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))) && paused)
        {
            paused = false;
            Time.timeScale = 1f;
        }

        // Any frame without a new Escape press locks the cursor again.
        if (Input.GetKeyDown(KeyCode.Escape))
            Screen.lockCursor = false;
        else
            Screen.lockCursor = true;

    }
}
