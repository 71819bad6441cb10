using UnityEngine;

/// <summary>
/// Sits on the main camera. Once StartUpdating is called it follows the player, easing from where
/// it stands to the offset behind the car; Shake jolts it for a while.
/// </summary>
public class CameraMover : MonoBehaviour
{
    public static CameraMover get;

    /// <summary>
    /// Set once the camera has reached its place behind the car; PlayerMover waits for it before
    /// it accelerates and steers.
    /// </summary>
    public bool isOkToPosition;
    public Vector3 offset = new Vector3(0f, 6f, -12f);
    public float easeDuration = 1.5f;

    private bool isUpdating;
    private float easeTime;
    private Vector3 startOffset;
    private float shakeTime;
    private float shakeStrength;

    private void Awake()
    {
        get = this;
    }

    public void StartUpdating()
    {
        isUpdating = true;
        easeTime = 0f;
        startOffset = transform.position - PlayerMover.get.transform.position;
    }

    public void Shake(float duration, float strength)
    {
        shakeTime = duration;
        shakeStrength = strength;
    }

    private void LateUpdate()
    {
        if (!isUpdating)
            return;

        // The ease is timed, not chased, so it ends on time whatever the car's speed.
        easeTime += Time.deltaTime;
        float t = Mathf.Clamp(easeTime / easeDuration, 0f, 1f);
        Vector3 pos = PlayerMover.get.transform.position + Vector3.Lerp(startOffset, offset, t);

        if (t >= 1f)
            isOkToPosition = true;

        if (shakeTime > 0f)
        {
            shakeTime -= Time.deltaTime;
            pos += (Vector3)(Random.insideUnitCircle * shakeStrength);
        }

        transform.position = pos;
    }
}
