/*
 * Moves the object along world x toward the x of the object named Target_Y at 4 units per second,
 * and stays still within 0.01 on either side.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAt : MonoBehaviour
{
    public Transform target;

    public virtual void Start()
    {
        // Looked up once, so an object named Target_Y must exist when Start runs.
        target = GameObject.Find("Target_Y").transform;
    }

    public virtual void Update()
    {
        if (!(transform.position.x >= target.transform.position.x - 0.01f))
        {
            Vector3 position = transform.position;
            position.x = transform.position.x + 4 * Time.deltaTime;
            transform.position = position;
        }
        if (!(transform.position.x <= target.transform.position.x + 0.01f))
        {
            Vector3 position = transform.position;
            position.x = transform.position.x - 4 * Time.deltaTime;
            transform.position = position;
        }
    }

    public virtual void Main()
    {
    }
}
