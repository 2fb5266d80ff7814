/*
 * Moves this object under Player_Object_Holder, destroys the previous object named
 * Player_Object_Selection, then takes that name so that the next selection replaces it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Player_Moto_Selection : MonoBehaviour
{
    public virtual void Start()
    {
        Transform newParent = GameObject.Find("Player_Object_Holder").transform;
        transform.parent = newParent;
        Object.Destroy(GameObject.Find("Player_Object_Selection"));
        transform.name = "Player_Object_Selection";
    }

    public virtual void Main()
    {
    }
}
