/*
 * Renames this object Player_Object and makes it a child of the object named Player, which must
 * exist when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Object : MonoBehaviour
{
    public GameObject player;

    public virtual void Start()
    {
        player = GameObject.Find("Player");
        gameObject.name = "Player_Object";
        transform.parent = player.transform;
    }

    public virtual void Main()
    {
    }
}
