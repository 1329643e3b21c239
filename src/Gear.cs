/*
 * Rotates its object about z as part of a gear train: a gear without DriveGear turns itself 10
 * degrees per second, while driven gears subscribe to their driver's OnDrive and relay their own
 * turn onward.
 */
using UnityEngine;

public class Gear : MonoBehaviour {
    public delegate void OnDriveDelegate(float distance);

    public OnDriveDelegate OnDrive;

    public Gear DriveGear;

    public float Diameter = 1f;

// Use this for initialization
    void Start() {
        if (DriveGear != null)
            DriveGear.OnDrive += HandleOnDrive;
    }

    void OnDestroy() {
        if (DriveGear != null)
            DriveGear.OnDrive -= HandleOnDrive;
    }

// Update is called once per frame
    void Update() {
        if (DriveGear == null)
            HandleOnDrive(10f * Time.deltaTime);
    }

    private void HandleOnDrive(float distance) {
        if (DriveGear != null && Diameter > 0) {
            // Reverses and scales by the diameter ratio: a driver of diameter 1 turning 10 makes a
            // gear of diameter 2 turn -5; a non-positive Diameter skips scaling.
            distance *= -DriveGear.Diameter / Diameter;
        }

        Vector3 angles = transform.localEulerAngles;
        angles.z += distance;
        transform.localEulerAngles = angles;

        if (OnDrive != null)
            OnDrive(distance);
    }
}
