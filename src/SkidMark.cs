/*
 * Each frame, moves the object back along world z at 10 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class SkidMark : MonoBehaviour
{
    public virtual void Start()
{
}

public virtual void Update()
{
    Vector3 position = transform.position;
    position.z = transform.position.z - 10 * Time.deltaTime;
    transform.position = position;
}

public virtual void Main()
{
}
}
