/*
 * Declares a component whose only member is an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class Controls_Swipe : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
