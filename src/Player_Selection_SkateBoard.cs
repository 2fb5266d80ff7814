/*
 * Destroys the current object named Player_SkateBoard and then takes that name, so that the next
 * selection replaces this one.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Player_Selection_SkateBoard : MonoBehaviour
{
    public virtual void Start()
    {
        Object.Destroy(GameObject.Find("Player_SkateBoard"));
        transform.name = "Player_SkateBoard";
    }

    public virtual void Main()
    {
    }
}
