/*
 * Each frame, turns the object to face the transform named Target_X, which Start looks up once.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAt_Player_Object : MonoBehaviour
{
    public Transform target;

    public virtual void Start()
    {
        target = GameObject.Find("Target_X").transform;
    }

    public virtual void Update()
    {
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
