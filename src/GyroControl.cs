/*
 * Tilts rotationPivot from device gyro attitude: it applies the amplified change in attitude since
 * the last frame, then eases the pivot back toward identity so it recenters over time.
 */
using UnityEngine;

public class GyroControl : MonoBehaviour {
    public Transform rotationPivot;
    private bool usingGyro;

    public Camera targetCamera;
    private Vector3 shearValues;
    public float softTabStop = 0.2f;
    public float gyroRecenterGain = 0.1f;
    public float gyroSensitivity = 1.0f;
    private Quaternion originalRotation;
    private Quaternion lastRotation;
    public float rotationAmplificationFactor = 3.0f;


// Use this for initialization
    void Start() {
        usingGyro = false;
        enabled = usingGyro;
        originalRotation = UnityYouSoCrazy(Input.gyro.attitude);
        lastRotation = originalRotation;
        shearValues = Vector3.zero;
    }

    void Update() {
        if (usingGyro) {
            DoRotation();
        }
    }

    private void DoRotation() {
        if (Input.gyro.enabled) {
            DoRotationOnDevice();
        }
        else {
            DoRotationOnDevice();
        }
    }

    private void RotationMethodOriginal() {
        //gyro values exist all the time no matter what, so recenter bg based on them
        shearValues = Vector3.Lerp(shearValues, Vector3.zero, gyroRecenterGain * Time.deltaTime);
        // Rate y feeds x and negated rate x feeds z; after clamping to softTabStop 0.2 and
        // doubling below, the tilt is at most 0.4 degrees.
        shearValues += gyroSensitivity * new Vector3(Input.gyro.rotationRate.y, 0, -Input.gyro.rotationRate.x) * Time.deltaTime;


        shearValues.x = Mathf.Clamp(shearValues.x, -softTabStop, softTabStop);
        shearValues.z = Mathf.Clamp(shearValues.z, -softTabStop, softTabStop);

        var newRot = Quaternion.Euler(2 * shearValues.z, 2 * shearValues.x, 0);

        rotationPivot.localRotation = newRot;
    }

//this is what gives us REAL rotation/movement data from the device
    private void DoRotationOnDevice() {
        //get current rotation
        var curRotation = UnityYouSoCrazy(Input.gyro.attitude);

        //find difference between current and previous
        var rotationTransformation = Quaternion.Inverse(curRotation) * lastRotation;

        var rotAngles = rotationTransformation.eulerAngles;


        // Angles arrive in 0 to 360; with factor 3, a 359 degree (-1) delta becomes 1077, which
        // Euler reads as 357 (-3).
        rotAngles.x = rotAngles.x * rotationAmplificationFactor;
        rotAngles.y = rotAngles.y * rotationAmplificationFactor;

        var rotationTransformationAmplified = Quaternion.Euler(rotAngles);


        var newRot = rotationTransformationAmplified * rotationPivot.localRotation;

        rotationPivot.localRotation = newRot;
        // Eases toward identity by gyroRecenterGain times deltaTime each frame, e.g. 0.1 times
        // 0.016 is 0.0016.
        rotationPivot.localRotation = Quaternion.Slerp(
            rotationPivot.localRotation,
            Quaternion.identity,
            gyroRecenterGain * Time.deltaTime);

        // Stored after applying, so the next frame measures only new motion.
        lastRotation = curRotation;
    }

    private void DoRotationInEditor() {
    }

    private static Quaternion UnityYouSoCrazy(Quaternion q) {
        // Negates z and w; as a rotation this equals (-x, -y, z, w), mirroring the attitude into
        // the other handedness.
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    } // UnityYouSoCrazy()
}
