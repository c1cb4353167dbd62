/*
 * Serializable per-fighter upgrade data: name, sprite, power levels, prices and counters.
 */
using UnityEngine;

[System.Serializable]
public class CharacterUpgrade
{
    public string playername;
    public Sprite Charsp;
    public float[] powers;
    public int[] PowerPrise;
    public int currentpow;
    public int currentStrength;
    public int videoCount;
}
