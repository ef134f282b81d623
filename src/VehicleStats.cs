using UnityEngine;

/// <summary>
/// Publishes this vehicle's name and stats to XPSettings whenever it is enabled; the last enabled
/// vehicle wins.
/// </summary>
public class VehicleStats : Stats
{
    public string perf;
    public float acceleration = 500;
    public float engineTorque = 2400.0f;
    public float maximumSpeed = 201;
    public float weight = 152;
    public float nitroTime = 5;
    public float hp = 240;


	/// <summary>
	/// Hides the base Awake, so the base must be called to set the lock state.
	/// </summary>
	void Awake ()
    {
	    base.Awake();
	}

    void OnEnable()
    {
        XPSettings.currentBike = gameObject.name;
        XPSettings.engineTorque = engineTorque;
        XPSettings.topSpeed = maximumSpeed;
        XPSettings.accelBoost = acceleration;
        XPSettings.NitroTime = nitroTime;
    }
}
