/// <summary>
/// Waits for this object's AudioSource to stop playing, then loads the "lvl0" scene with the cursor
/// locked and hidden. Start picks one of four hint strings at random.
/// </summary>
[System.Serializable]
public class lvl0a_end : UnityEngine.MonoBehaviour {
	public UnityEngine.GUISkin customGUI;
	public int tipIndex;
	public string tipString;
	public UnityEngine.Texture backIMG;
	public UnityEngine.Texture myLogo;
	public UnityEngine.GameObject myJeepObject;
	public bool LoadNextLvl = false;
	public void Start () {
		// for the tips (loading)
		tipIndex = UnityEngine.Random.Range(0, 4);
		if(tipIndex == 0)
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		if(tipIndex == 1)
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		if(tipIndex == 2)
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		if(tipIndex == 3)
			tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";
	}
	public void Update () {
		// audio is this GameObject's AudioSource; once it is not playing, including at once if
		// nothing started, the flag is set.
		if(!audio.isPlaying)
			LoadNextLvl = true;
	}
	public void OnGUI () {
		UnityEngine.GUI.skin = customGUI;
		UnityEngine.GUI.skin.label.normal.textColor = UnityEngine.Color.white;
		if(LoadNextLvl == true)
		{
			UnityEngine.Screen.lockCursor = true;
			UnityEngine.Screen.showCursor = false;
			// Loads lvl0 by name once Update has seen the audio stop.
			UnityEngine.Application.LoadLevel("lvl0");
			LoadNextLvl = false;
		}
	}
}
