/*
 * Spawns the chosen rider's skateboard prefab, with rider 1 as index 0, as a child of this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Skate_Instantiate : MonoBehaviour
{
    public GameObject[] skate;

    public virtual void Start()
    {
        GameObject newSkate = (GameObject)Instantiate(skate[Controller.Player - 1]);
        newSkate.transform.parent = transform;
    }

    public virtual void Main()
    {
    }
}
