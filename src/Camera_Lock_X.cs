/*
 * Every frame, pins the object's world x position to 2 while keeping its y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_Lock_X : MonoBehaviour
{
    public virtual void Start()
{
}

public virtual void Update()
{
    int posX = 2;
    transform.position = Vector3.Scale(transform.position, new Vector3(0, 1, 1)) + new Vector3(posX, 0, 0);
}

public virtual void Main()
{
}
}
