/*
 * Converts a stored key name from the options menu into a Unity KeyCode, covering letters,
 * modifier and arrow keys, the keypad and the three mouse buttons.
 */
using UnityEngine;

public class myInputs : MonoBehaviour {
	
	//convert the string player prefs (from new option menu) to input keycode
	public KeyCode GetStringKeyToKeyCode (string stringkey)
	{
		// Any string that matches no case, null included, leaves this at KeyCode.None.
		KeyCode code = KeyCode.None;
			//AZERTY
			if (stringkey == "A") code = KeyCode.A;
			// Matches are exact and case-sensitive, so "a" yields None. Every test runs even after
			// a match, so if two lines shared a string, the later one would win.
			if (stringkey == "Z") code = KeyCode.Z;
			if (stringkey == "E") code = KeyCode.E;
			if (stringkey == "R") code = KeyCode.R;
			if (stringkey == "T") code = KeyCode.T;
			if (stringkey == "Y") code = KeyCode.Y;
			if (stringkey == "U") code = KeyCode.U;
			if (stringkey == "I") code = KeyCode.I;
			if (stringkey == "O") code = KeyCode.O;
			if (stringkey == "P") code = KeyCode.P;
			if (stringkey == "Q") code = KeyCode.Q;
			if (stringkey == "S") code = KeyCode.S;
			if (stringkey == "D") code = KeyCode.D;
			if (stringkey == "F") code = KeyCode.F;
			if (stringkey == "G") code = KeyCode.G;
			if (stringkey == "H") code = KeyCode.H;
			if (stringkey == "J") code = KeyCode.J;
			if (stringkey == "K") code = KeyCode.K;
			if (stringkey == "L") code = KeyCode.L;
			if (stringkey == "M") code = KeyCode.M;
			if (stringkey == "W") code = KeyCode.W;
			if (stringkey == "X") code = KeyCode.X;
			if (stringkey == "C") code = KeyCode.C;
			if (stringkey == "V") code = KeyCode.V;
			if (stringkey == "B") code = KeyCode.B;
			if (stringkey == "N") code = KeyCode.N;
			
			//other keys
			if (stringkey == "LSHIFT") code = KeyCode.LeftShift;
			// Left and right modifiers map to separate codes, so binding "LSHIFT" does not respond
			// to the right Shift key.
			if (stringkey == "RSHIFT") code = KeyCode.RightShift;
			if (stringkey == "LCTRL") code = KeyCode.LeftControl;
			if (stringkey == "RCTRL") code = KeyCode.RightControl;
			if (stringkey == "LCMD") code = KeyCode.LeftCommand;
			if (stringkey == "RCMD") code = KeyCode.RightCommand;
			if (stringkey == "UP") code = KeyCode.UpArrow;
			if (stringkey == "DOWN") code = KeyCode.DownArrow;
			if (stringkey == "LEFT") code = KeyCode.LeftArrow;
			if (stringkey == "RIGHT") code = KeyCode.RightArrow;
			if (stringkey == "SPACE") code = KeyCode.Space;
			if (stringkey == "ESC") code = KeyCode.Escape;
			// ENTER maps to the main Return key, not the keypad Enter.
			if (stringkey == "ENTER") code = KeyCode.Return;

			//keypad
			if (stringkey == "KeyPad0") code = KeyCode.Keypad0;
			// These tokens use mixed case, so "KEYPAD0" yields None.
			if (stringkey == "KeyPad1") code = KeyCode.Keypad1;
			if (stringkey == "KeyPad2") code = KeyCode.Keypad2;
			if (stringkey == "KeyPad3") code = KeyCode.Keypad3;
			if (stringkey == "KeyPad4") code = KeyCode.Keypad4;
			if (stringkey == "KeyPad5") code = KeyCode.Keypad5;
			if (stringkey == "KeyPad6") code = KeyCode.Keypad6;
			if (stringkey == "KeyPad7") code = KeyCode.Keypad7;
			if (stringkey == "KeyPad8") code = KeyCode.Keypad8;
			if (stringkey == "KeyPad9") code = KeyCode.Keypad9;
			
			//mouse
			if (stringkey == "LMB") code = KeyCode.Mouse0;
			// Mouse0, Mouse1 and Mouse2 are the left, right and middle buttons, which lets mouse
			// buttons be bound through the same lookup.
			if (stringkey == "RMB") code = KeyCode.Mouse1;
			if (stringkey == "MMB") code = KeyCode.Mouse2;
		return code;
	}
}
