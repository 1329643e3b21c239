/*
 * Changes light and UI gradient colors as a tracked object moves along the path, interpolating
 * from this trigger's settings to those of the next trigger in path.triggers. Start finds the
 * neighboring triggers and builds two-key gradients from this trigger's colors to the next one's.
 * Update does work only while activated: it turns the object's horizontal position into a 0..1
 * ratio between the two triggers and applies it to lights, the listed UI gradients and the sky
 * gradient, which is further blended by camera tilt. Activate happens on collider entry or from
 * JumpToPosition, and it deactivates the immediate neighbors.
 */
using System;
using UnityEngine;

public class MapTrigger : MonoBehaviour
{
    /// <summary>
    /// The three colors are serialized; the NonSerialized gradients are built in Start and run from
    /// this trigger's color to the next trigger's color at the same array index.
    /// </summary>
    [Serializable]
    public struct GradientParams
    {
        public DynamicUIGradient gradient;
        public Color topColor;
        public Color centerColor;
        public Color bottomColor;
        [NonSerialized]
        public Gradient topGradient;
        [NonSerialized]
        public Gradient centerGradient;
        [NonSerialized]
        public Gradient bottomGradient;
    }

    /// <summary>
    /// nextIntensity is copied in Start from the next trigger's entry at the same index, so Update
    /// can lerp intensity.
    /// </summary>
    [Serializable]
    public struct LightParams
    {
        public Light light;
        public Color color;
        public float intensity;
        [NonSerialized]
        public Gradient gradient;
        [NonSerialized]
        public float nextIntensity;
    }

    public SplinePath path;
    public LightParams[] lightParams;
    public GradientParams[] gradientParams;
    public GradientParams skyGradient;

    /// <summary>
    /// Update recomputes colors only when the position ratio or the tilt ratio changes by more than
    /// this; at 0.05 that is about twenty repaints between two triggers.
    /// </summary>
    public float minimumDistanceThreshold = 0.05f;

    MapTrigger previousTrigger;
    MapTrigger nextTrigger;
    float distanceToNextTrigger;
    bool activated;
    Transform trackingObject;
    public Transform localCamera;
    public Bejeweled.Meta.Saga.SagaMap sagaMap;

    /// <summary>
    /// Reset to -2 so the first Update after Start or Activate differs by more than the threshold
    /// for any ratio in 0..1 and repaints.
    /// </summary>
    float previousRatio;
    Color[] _currentColors;

    float previousVerticalAngleRatio;
    float minAngle;
    float maxAngle;
    GradientParams tempGradient;

    void Start()
    {
        previousTrigger = null;
        nextTrigger = null;
        distanceToNextTrigger = 0f;

        previousRatio = -2f;
        previousVerticalAngleRatio = localCamera != null ? localCamera.localEulerAngles.x : 0;
        minAngle = previousVerticalAngleRatio;
        // minAngle is the camera's starting tilt; maxAngle adds the map's tab tilt, or -75 degrees
        // with no map, and Update measures tilt between them.
        maxAngle = minAngle + (sagaMap != null ? sagaMap.TabCameraTilt : -75f);

        _currentColors = new Color[3];

        // Neighbors come from list order. Distance is measured on x only, so the list is expected
        // to follow increasing x.
        var sharedTriggers = path.triggers;
        int index = sharedTriggers.IndexOf(this);
        if (index > 0)
            this.previousTrigger = sharedTriggers[index - 1];
        if (index < sharedTriggers.Count - 1)
        {
            this.nextTrigger = sharedTriggers[index + 1];
            distanceToNextTrigger = nextTrigger.transform.position.x - transform.position.x;
        }

        // Indexes the next trigger's lightParams by this trigger's index, so both need matching
        // entries. The last trigger uses its own color and intensity as the end, which keeps the
        // result constant.
        for (int i = 0, length = lightParams.Length; i < length; i++)
        {
            var startColor = lightParams[i].color;
            Color endColor;
            float endIntensity;

            if(nextTrigger != null)
            {
                endColor = nextTrigger.lightParams[i].color;
                endIntensity = nextTrigger.lightParams[i].intensity;
            }
            else
            {
                endColor = startColor;
                endIntensity = lightParams[i].intensity;
            }

            GradientColorKey[] gck = new GradientColorKey[2];
            gck[0] = new GradientColorKey(startColor, 0.0f);
            gck[1] = new GradientColorKey(endColor, 1.0f);
            GradientAlphaKey[] gak = new GradientAlphaKey[2];
            gak[0] = new GradientAlphaKey(1.0f, 0.0f);
            gak[1] = new GradientAlphaKey(1.0f, 1.0f);

            var gradient = new Gradient();
            gradient.SetKeys(gck, gak);

            //This is how you fill a struct in the array (all the index members) instead of just getting a value...
            lightParams[i].gradient = gradient;
            lightParams[i].nextIntensity = endIntensity;
        }

        for (int i = 0, length = gradientParams.Length; i < length; i++)
        {
            // Same index pairing as lights. With no next trigger, start and end are the same
            // params, so each gradient is flat.
            LerpGradientsWithParams(gradientParams[i], nextTrigger != null ? nextTrigger.gradientParams[i] : gradientParams[i], ref gradientParams[i]);
        }

        LerpGradientsWithParams(skyGradient, nextTrigger != null ? nextTrigger.skyGradient : skyGradient, ref skyGradient);
    }

    void LerpGradientsWithParams(GradientParams start, GradientParams end, ref GradientParams output)
    {
        Color[] startColors = {start.topColor, start.centerColor, start.bottomColor};
        Color[] endColors = {end.topColor, end.centerColor, end.bottomColor};

        LerpGradients(startColors, endColors, ref output);
    }

    /// <summary>
    /// Builds top, center and bottom two-key gradients, fully opaque, from the matching start and
    /// end colors. The key arrays are reused after each SetKeys.
    /// </summary>
    void LerpGradients(Color[] startColors, Color[] endColors, ref GradientParams output)
    {
        Color startColor = startColors[0];
        Color endColor = endColors[0];
        GradientColorKey[] gck = new GradientColorKey[2];
        gck[0] = new GradientColorKey(startColor, 0.0f);
        gck[1] = new GradientColorKey(endColor, 1.0f);
        GradientAlphaKey[] gak = new GradientAlphaKey[2];
        gak[0] = new GradientAlphaKey(1.0f, 0.0f);
        gak[1] = new GradientAlphaKey(1.0f, 1.0f);

        var topGradient = new Gradient();
        topGradient.SetKeys(gck, gak);
        output.topGradient = topGradient;

        startColor = startColors[1];
        endColor = endColors[1];
        gck[0] = new GradientColorKey(startColor, 0.0f);
        gck[1] = new GradientColorKey(endColor, 1.0f);

        var centerGradient = new Gradient();
        centerGradient.SetKeys(gck, gak);
        output.centerGradient = centerGradient;

        startColor = startColors[2];
        endColor = endColors[2];
        gck[0] = new GradientColorKey(startColor, 0.0f);
        gck[1] = new GradientColorKey(endColor, 1.0f);

        var bottomGradient = new Gradient();
        bottomGradient.SetKeys(gck, gak);
        output.bottomGradient = bottomGradient;
    }

    /// <summary>
    /// For Unity ColliderComponent only.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        Activate(other.transform);
    }

    /// <summary>
    /// For Unity ColliderComponent only.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerExit(Collider other)
    {
        // Only leaving backwards, toward lower x, hands control to the previous trigger. Leaving
        // forwards relies on the next trigger's own OnTriggerEnter.
        if(other.transform.position.x < transform.position.x)
        {
            Deactivate();

            if(previousTrigger != null)
            {
                previousTrigger.Activate(trackingObject);
            }
        }
    }

    void Update()
    {
        if (!activated)
        {
            return;
        }

        float horizontalOffset = trackingObject.position.x - transform.position.x;
        // For example, with this trigger at x=10, the next at x=30 and the object at x=15, the
        // ratio is 5/20 = 0.25. The ratio is not clamped here, but Mathf.Lerp clamps it for
        // intensity.
        float ratio = distanceToNextTrigger != 0.0f ? horizontalOffset / distanceToNextTrigger : 0f;

        float verticalAngleRatio = 0;
        if (localCamera != null)
        {
            // Euler x comes back in 0..360, so 350 becomes -10 before InverseLerp maps it to a
            // clamped 0..1 between minAngle and maxAngle.
            float verticalAngle = localCamera.localEulerAngles.x > 180f ? localCamera.localEulerAngles.x - 360f : localCamera.localEulerAngles.x;
            verticalAngleRatio = Mathf.InverseLerp(minAngle, maxAngle, verticalAngle);
        }

        if (Mathf.Abs(ratio - previousRatio) > minimumDistanceThreshold || Mathf.Abs(previousVerticalAngleRatio - verticalAngleRatio) > minimumDistanceThreshold)
        {
            previousRatio = ratio;
            previousVerticalAngleRatio = verticalAngleRatio;
            
            for (int i = 0, length = lightParams.Length; i < length; ++i)
			{
                var luminance = lightParams[i];
                var light = luminance.light;
                
                light.color = luminance.gradient.Evaluate(ratio);
                light.intensity = Mathf.Lerp(luminance.intensity, luminance.nextIntensity, ratio);
            }

            // _currentColors is a shared buffer. After this loop it holds the last entry's colors,
            // which become the start colors of the sky blend below. If gradientParams is empty, it
            // keeps the colors from earlier frames.
            for(int i = 0, length = gradientParams.Length; i < length; i++)
            {
                var gradient = gradientParams[i];
                var dynamicGradient = gradient.gradient;

                _currentColors[0] = gradient.topGradient.Evaluate(ratio);
                _currentColors[1] = gradient.centerGradient.Evaluate(ratio);
                _currentColors[2] = gradient.bottomGradient.Evaluate(ratio);

                dynamicGradient.SetColors(_currentColors);
            }

            if (localCamera != null && skyGradient.gradient != null)
            {
                // The sky is first interpolated along the path by ratio. Then it is blended from
                // the last ground gradient's colors toward those sky colors by how far the camera
                // is tilted.
                Color[] endColors = { skyGradient.topGradient.Evaluate(ratio), skyGradient.centerGradient.Evaluate(ratio), skyGradient.bottomGradient.Evaluate(ratio) };
                LerpGradients(_currentColors, endColors, ref tempGradient);

                var dynamicGradient = skyGradient.gradient;

                _currentColors[0] = tempGradient.topGradient.Evaluate(verticalAngleRatio);
                _currentColors[1] = tempGradient.centerGradient.Evaluate(verticalAngleRatio);
                _currentColors[2] = tempGradient.bottomGradient.Evaluate(verticalAngleRatio);

                dynamicGradient.SetColors(_currentColors);
            }
        }
    }

    public void Activate(Transform objectToTrack)
    {
        // Forces a repaint on the next Update. Only the immediate neighbors are deactivated, so a
        // trigger further away that was activated earlier keeps running.
        trackingObject = objectToTrack;
        previousRatio = -2f;
        
        //Optimization: to ensure this does not run the Update loop after
        //its spline distances / normalized value has gone past the distanceToNextTrigger
        //or has gone behind the previous distance to the previous trigger.
        if (previousTrigger != null)
        {
            previousTrigger.Deactivate();
        }
        if (nextTrigger != null)
        {
            nextTrigger.Deactivate();
        }
        activated = true;
    }

    public void Deactivate()
    {
        // Stops the Update work only; lights and gradients keep the colors they were last given.
        activated = false;
    }
}
