/*
 * Spawns the chosen rider's prefab (rider 1 is index 0) under this emitter and names it
 * Player_Object_01, the name Player_Handle later looks up.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Emitter : MonoBehaviour
{
    public GameObject[] player;

    public virtual void Start()
    {
        GameObject newPlayer = (GameObject)Instantiate(player[Controller.Player - 1]);
        newPlayer.transform.parent = transform;
        newPlayer.transform.name = "Player_Object_01";
    }

    public virtual void Main()
    {
    }
}
