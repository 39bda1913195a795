// Stand-in for the trophy and sign-in service's client. No service is reached: each call is
// written to the engine log ("trophy 36700", "trophies window", "login window") and nothing else.
using UnityEngine;

public class GameJoltAPIManager : MonoBehaviour
{
	public string userName;
	public string userToken;

	public void UnlockTrophy(uint id) { Debug.Log("trophy " + id); }

	public void ShowTrophiesWindow() { Debug.Log("trophies window"); }

	public void ShowLoginWindow(bool show) { Debug.Log("login window"); }
}
