using UnityEngine;

/// <summary>
/// Extras verifer.
/// Gestion du debloque des extras
/// </summary>

public class ExtrasVerifer : MonoBehaviour
{
    /// <summary>
    /// Used as the PlayerPrefs key; an unlock is stored as the string "true".
    /// </summary>
    public string extraName;
	public AudioClip unlockExtraSound;
	public GameObject myExtraObject;
	public bool unlockOnTrigger;
	
  
  	public void Start()
	{
		if(string.IsNullOrEmpty(extraName))
			Debug.LogWarning("Pas de nom à un des extra du jeu");
	}
	
	
	// Call this function directly from user with his function Update()
	public void UnlockExtra(){
		AudioSource.PlayClipAtPoint(unlockExtraSound,transform.position);
		//Sauvegarde du debloquage de l'achievement dans les playerpref
        PlayerPrefs.SetString(extraName,"true");
        // Written to disk at once so the unlock survives an unexpected quit.
        PlayerPrefs.Save();
		Object.Destroy(myExtraObject);
		}

    //Detection de la notice pour le corps de garde
    public void OnTriggerEnter()
    {
		// With unlockOnTrigger set, any collider entering the trigger runs the same unlock steps as
		// UnlockExtra.
		if (!unlockOnTrigger) return;
		AudioSource.PlayClipAtPoint(unlockExtraSound,transform.position);
		//Sauvegarde du debloquage de l'achievement dans les playerpref
        PlayerPrefs.SetString(extraName,"true");
        PlayerPrefs.Save();
		Object.Destroy(myExtraObject);
		
    }
}
