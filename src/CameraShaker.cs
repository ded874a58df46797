using UnityEngine;

using System.Collections;

/// <summary>
/// Moves the camera back and forth along its up vector with a decaying cosine; the rotation is not
/// changed.
/// </summary>
public class CameraShaker : AdditiveCameraScript
{
    public const float shakeAmplitude = 0.7f;
    public const float shakeDuration = 0.4f;

    // number of times shook to ze left and right
    public int shocks = 10;
    private float shakeMagnitude = 0;

    public static CameraShaker instance;

    /// <summary>
    /// Whether a shake is running.
    /// </summary>
    public bool isPlaying { get; private set; }

    private float _intensity;

    /// <summary>
    /// Setting a power above 0 shakes the camera once with it.
    /// </summary>
    public float intensity
    {
        get { return _intensity; }
        set
        {
            _intensity = value;
            if (value > 0)
                Shake(value);
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// One shake of power with about shocks swings, lasting fadeInTime + fadeOutTime; a running
    /// shake is replaced only when restart is set.
    /// </summary>
    public void ShakeOnce(float power, float shocks, float fadeInTime, float fadeOutTime, bool restart)
    {
        if (isPlaying && !restart)
            return;

        Shake(power, Mathf.RoundToInt(shocks), fadeInTime + fadeOutTime);
    }

    public void Shake(float power)
    {
        // A new shake restarts from the beginning and replaces any running shake instead of adding
        // to it.
        StopAllCoroutines();
        StartCoroutine(ShakeCoroutine(power, shocks, shakeDuration));
    }

    public void Shake(float power, int shocks)
    {
        StopAllCoroutines();
        StartCoroutine(ShakeCoroutine(power, shocks, shakeDuration));
    }

    public void Shake(float power, int shocks, float shakeDuration)
    {
        StopAllCoroutines();
        StartCoroutine(ShakeCoroutine(power, shocks, shakeDuration));
    }

    IEnumerator ShakeCoroutine(float power, int shocks, float shakeDuration)
    {
        Timer shakeTimer = new Timer(true, shakeDuration);
        isPlaying = true;

        while (shakeTimer.isNotFinished)
        {
            float easedValue = Easing.HardOutBounce(shakeTimer.normalizedTime, 0, 1);
            // The PI/2 phase makes the offset start at 0; shocks sets the number of full swings.
            // Example: power 1 peaks at 0.7 units.
            shakeMagnitude = Mathf.Cos((Mathf.PI / 2) + 2 * Mathf.PI * shocks * easedValue) * (power * shakeAmplitude);
            yield return true;
        }

        // Resets to 0 so that no offset stays once the shake ends.
        shakeMagnitude = 0;
        isPlaying = false;
        yield break;
    }

    public override void GetPositionOffset(ref Vector3 offset, Vector3 fwd, Vector3 up)
    {
        offset.x += up.x * shakeMagnitude;
        offset.y += up.y * shakeMagnitude;
        offset.z += up.z * shakeMagnitude;
    }
}
