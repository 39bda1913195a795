/*
 * Sets isSafe on playerObject's LevelController during each physics step that a collider tagged
 * "Player" stays in this trigger; nothing here resets it.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl1_woodShelter : MonoBehaviour
{
    public GameObject playerObject;

    public LevelController theScript;

    public virtual void Start()
    {
        theScript = (LevelController)playerObject.GetComponent(typeof(LevelController));
    }

    public virtual void OnTriggerStay(Collider Col)
    {
        if (Col.tag == "Player")
        {
            theScript.isSafe = true;
        }
    }
}
