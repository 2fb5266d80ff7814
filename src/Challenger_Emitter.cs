/*
 * Spawns the opponent prefab for the current 1-based level at the emitter's x and z, keeping the
 * prefab's own height.
 */
using System;
using UnityEngine;

[Serializable]
public class Challenger_Emitter : MonoBehaviour
{
    public GameObject[] challenger;

    public virtual void Start()
    {
        GameObject newChallenger = (GameObject)Instantiate(challenger[Controller.level - 1]);
        newChallenger.name = "Challenger";
        newChallenger.transform.position = Vector3.Scale(newChallenger.transform.position, new Vector3(0, 1, 0)) + new Vector3(transform.position.x, 0, transform.position.z);
    }

    public virtual void Main()
    {
    }
}
