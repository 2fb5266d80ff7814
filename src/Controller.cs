using System;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
    /// <summary>
    /// The race state that the scripts share; false until the race is started.
    /// </summary>
    [NonSerialized]
    public static bool canPlay = false;

    [NonSerialized]
    public static bool finished = false;

    [NonSerialized]
    public static int level = 1;

    [NonSerialized]
    public static int Player = 1;

    [NonSerialized]
    public static int score = 0;

    [NonSerialized]
    public static int times = 1;

    public virtual void Main()
    {
    }
}
