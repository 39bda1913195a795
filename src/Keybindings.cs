using UnityEngine;

/// <summary>
/// Keybindings page of the main menu's options. MainMenuWithLoadingLogos sets isKeybindingsMenu;
/// while it is set each binding shows its stored key name in a text field. A typed name that
/// myInputs knows is saved at once; any other text is dropped.
/// </summary>
public class Keybindings : MonoBehaviour {
	public bool isKeybindingsMenu;

	// The names the main menu writes on first start.
	private string[] bindingKeys = { "UpKey", "DownKey", "LeftKey", "RightKey", "RunKey", "OpenCloseKey", "ZoomKey", "PauseKey", "InteractKey" };

	void OnGUI () {
		if (!isKeybindingsMenu)
			return;

		myInputs inputManager = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);
		for (int i = 0; i < bindingKeys.Length; i++) {
			string stored = PlayerPrefs.GetString(bindingKeys[i]);
			GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 200 + i * 40, 200, 30), bindingKeys[i]);
			string typed = GUI.TextField(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - 200 + i * 40, 150, 30), stored);
			if (typed != stored && inputManager.GetStringKeyToKeyCode(typed) != KeyCode.None) {
				PlayerPrefs.SetString(bindingKeys[i], typed);
				PlayerPrefs.Save();
			}
		}
	}
}
