/*
 * When its SkidMark method is called, spawns a skid mark prefab at this object's position and
 * parents it here.
 */
using System;
using UnityEngine;

[Serializable]
public class SkidEmitter : MonoBehaviour
{
    public GameObject skidMark;

    public virtual void SkidMark()
    {
        GameObject newSkidMark = (GameObject)Instantiate(skidMark);
        newSkidMark.transform.position = transform.position;
        newSkidMark.transform.parent = transform;
    }

    public virtual void Main()
    {
    }
}
