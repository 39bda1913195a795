using UnityEngine;

/// <summary>
/// Keybindings page of the main menu's options. MainMenuWithLoadingLogos sets isKeybindingsMenu;
/// while it is set each binding shows its key name in a text field. Whenever the text in a field is
/// a name myInputs knows, it is saved at once; any other text stays unsaved.
/// </summary>
public class Keybindings : MonoBehaviour {
	public bool isKeybindingsMenu;

	// The names the main menu writes on first start.
	private string[] bindingKeys = { "UpKey", "DownKey", "LeftKey", "RightKey", "RunKey", "OpenCloseKey", "ZoomKey", "PauseKey", "InteractKey" };
	// What each field holds while the page is open, so a name can be typed a letter at a time.
	private string[] fieldTexts;

	void OnGUI () {
		if (!isKeybindingsMenu) {
			fieldTexts = null;
			return;
		}
		if (fieldTexts == null) {
			fieldTexts = new string[bindingKeys.Length];
			for (int i = 0; i < bindingKeys.Length; i++)
				fieldTexts[i] = PlayerPrefs.GetString(bindingKeys[i]);
		}

		myInputs inputManager = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);
		for (int i = 0; i < bindingKeys.Length; i++) {
			GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 200 + i * 40, 200, 30), bindingKeys[i]);
			string typed = GUI.TextField(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - 200 + i * 40, 150, 30), fieldTexts[i]);
			if (typed != fieldTexts[i] && inputManager.GetStringKeyToKeyCode(typed) != KeyCode.None) {
				PlayerPrefs.SetString(bindingKeys[i], typed);
				PlayerPrefs.Save();
			}
			fieldTexts[i] = typed;
		}
	}
}
