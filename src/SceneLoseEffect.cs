using UnityEngine;

/// <summary>
/// Scene-lose effect on the lvl0 radio building; lvl0_TurnBackAudio enables it when the player is
/// sent on to lvl1. It has no members, so enabling it adds no behaviour.
/// </summary>
public class SceneLoseEffect : MonoBehaviour
{
}
