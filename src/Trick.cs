using UnityEngine;

/// <summary>
/// One trick's settings, set in the Inspector: the text shown, the points scored, and for spins the
/// rotation and slope factor that Skater compares against.
/// </summary>
[System.Serializable]
public class Trick
{
    public string trickText;
    public int points;
    public Vector3 rotation;
    public float dotAngle;
}
