/*
 * Dresses the rider model for the chosen rider, numbered 1 to 10, by setting the main texture of
 * three of its renderer's material slots at Start. Slot 5 takes a cap, slot 0 a tee and slot 6
 * pants. Caps and tees have one texture per rider, while the four pants textures are shared among
 * the ten riders. Any other rider number leaves the textures unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Texture : MonoBehaviour
{
    public Texture cap_01;

    public Texture cap_02;

    public Texture cap_03;

    public Texture cap_04;

    public Texture cap_05;

    public Texture cap_06;

    public Texture cap_07;

    public Texture cap_08;

    public Texture cap_09;

    public Texture cap_10;

    public Texture tee_01;

    public Texture tee_02;

    public Texture tee_03;

    public Texture tee_04;

    public Texture tee_05;

    public Texture tee_06;

    public Texture tee_07;

    public Texture tee_08;

    public Texture tee_09;

    public Texture tee_10;

    public Texture pants_01;

    public Texture pants_02;

    public Texture pants_03;

    public Texture pants_04;

    /// <summary>
    /// Reading renderer.materials gives this renderer its own material instances, so the change
    /// does not reach other objects that share those materials. The renderer needs at least seven
    /// materials for slot 6 to exist.
    /// </summary>
    public virtual void Start()
    {
        // Each rider number matches exactly one branch in each group, so the three groups together
        // set one texture per slot.
        if (Controller.Player == 1)
            renderer.materials[5].mainTexture = cap_01;
        if (Controller.Player == 2)
            renderer.materials[5].mainTexture = cap_02;
        if (Controller.Player == 3)
            renderer.materials[5].mainTexture = cap_03;
        if (Controller.Player == 4)
            renderer.materials[5].mainTexture = cap_04;
        if (Controller.Player == 5)
            renderer.materials[5].mainTexture = cap_05;
        if (Controller.Player == 6)
            renderer.materials[5].mainTexture = cap_06;
        if (Controller.Player == 7)
            renderer.materials[5].mainTexture = cap_07;
        if (Controller.Player == 8)
            renderer.materials[5].mainTexture = cap_08;
        if (Controller.Player == 9)
            renderer.materials[5].mainTexture = cap_09;
        if (Controller.Player == 10)
            renderer.materials[5].mainTexture = cap_10;
        if (Controller.Player == 1)
            renderer.materials[0].mainTexture = tee_01;
        if (Controller.Player == 2)
            renderer.materials[0].mainTexture = tee_02;
        if (Controller.Player == 3)
            renderer.materials[0].mainTexture = tee_03;
        if (Controller.Player == 4)
            renderer.materials[0].mainTexture = tee_04;
        if (Controller.Player == 5)
            renderer.materials[0].mainTexture = tee_05;
        if (Controller.Player == 6)
            renderer.materials[0].mainTexture = tee_06;
        if (Controller.Player == 7)
            renderer.materials[0].mainTexture = tee_07;
        if (Controller.Player == 8)
            renderer.materials[0].mainTexture = tee_08;
        if (Controller.Player == 9)
            renderer.materials[0].mainTexture = tee_09;
        if (Controller.Player == 10)
            renderer.materials[0].mainTexture = tee_10;
        // Pants by rider: 1 and 8 use pants_01, 2 and 6 use pants_02, 3, 5 and 9 use pants_03, and
        // 4, 7 and 10 use pants_04.
        if (Controller.Player == 1)
            renderer.materials[6].mainTexture = pants_01;
        if (Controller.Player == 2)
            renderer.materials[6].mainTexture = pants_02;
        if (Controller.Player == 3)
            renderer.materials[6].mainTexture = pants_03;
        if (Controller.Player == 4)
            renderer.materials[6].mainTexture = pants_04;
        if (Controller.Player == 5)
            renderer.materials[6].mainTexture = pants_03;
        if (Controller.Player == 6)
            renderer.materials[6].mainTexture = pants_02;
        if (Controller.Player == 7)
            renderer.materials[6].mainTexture = pants_04;
        if (Controller.Player == 8)
            renderer.materials[6].mainTexture = pants_01;
        if (Controller.Player == 9)
            renderer.materials[6].mainTexture = pants_03;
        if (Controller.Player == 10)
            renderer.materials[6].mainTexture = pants_04;
    }

    public virtual void Main()
    {
    }
}
