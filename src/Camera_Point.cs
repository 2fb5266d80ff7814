/*
 * Slides the object along world z at 1 unit per second. While the left mouse button is held it
 * moves backward until local z reaches -2; otherwise it moves forward until local z reaches 0.6.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_Point : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
            if (!(transform.localPosition.z <= -2))
            {
                Vector3 position = transform.position;
                position.z = transform.position.z - 1 * Time.deltaTime;
                transform.position = position;
            }
        if (!Input.GetMouseButton(0))
            if (!(transform.localPosition.z >= 0.6f))
            {
                Vector3 position = transform.position;
                position.z = transform.position.z + 1 * Time.deltaTime;
                transform.position = position;
            }
    }

    public virtual void Main()
    {
    }
}
