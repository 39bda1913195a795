/*
 * Toggles the attached light and switches its beam between a narrow and a wide shape, using keys
 * whose names are stored in PlayerPrefs and playing a sound for each change.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class Flashlight : MonoBehaviour
{
	
	public AudioClip openFlashlightSound;
	public AudioClip closeFlashlightSound;
	public AudioClip zoomFlashlightSound;

    public void Start()
    {
    }
   
    public void Update()
    {
        // The input manager is looked up every frame, and it converts each stored key name for the
        // key checks below.
        myInputs inputManagerScript = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

        if (Input.GetKeyDown(inputManagerScript.GetStringKeyToKeyCode(PlayerPrefs.GetString("OpenCloseKey"))))
        {
            light.enabled = !light.enabled;

            if (light.enabled == false)
                audio.PlayOneShot(closeFlashlightSound, 1.0f);

            else

                audio.PlayOneShot(openFlashlightSound, 1.0f);

        }

        // While the zoom key is held, the beam narrows to 15 degrees with range 120, and releasing
        // it restores 45 and 80.
        if (Input.GetKeyDown(inputManagerScript.GetStringKeyToKeyCode(PlayerPrefs.GetString("ZoomKey"))))
        {
            light.spotAngle = 15.0f;
            light.range = 120.0f;
            // The zoom sound plays only while the light is on.
            if (light.enabled)
                audio.PlayOneShot(zoomFlashlightSound, 1.0f);
        }

        if (Input.GetKeyUp(inputManagerScript.GetStringKeyToKeyCode(PlayerPrefs.GetString("ZoomKey"))))
        {
            light.spotAngle = 45.0f;
            light.range = 80.0f;
            if (light.enabled)
                audio.PlayOneShot(zoomFlashlightSound, 1.0f);
        }

    }
    
}
