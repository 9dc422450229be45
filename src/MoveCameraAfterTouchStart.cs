/*
 * On click, records alpha's pose; then each frame moves alpha toward beta's current pose along
 * slideCurve over duration seconds, disabling itself when done.
 */
using UnityEngine;

public class MoveCameraAfterTouchStart : MonoBehaviour
{
    public float duration = 0.5f;
   
    public Transform alpha;
    public Transform beta;
   
    public AnimationCurve slideCurve;
   
    /// <summary>
    /// Null means no slide is running, so Update does nothing until OnClick sets it.
    /// </summary>
    float? startedAt = null;   
    Vector3 startPosition;
    Quaternion startRotation;
   
    void OnClick()
    {
        startPosition = alpha.position;
        startRotation = alpha.rotation;
       
        startedAt = Time.time;
    }
   
    void Update ()
    {
        if (startedAt != null)
        {
            float timePassed = Time.time - startedAt.Value;
            float fract = timePassed / duration;
           
            float slidePercent = slideCurve.Evaluate(fract);
           
            Vector3 position = Vector3.Lerp(startPosition, beta.position, slidePercent);
            Quaternion rotation = Quaternion.Lerp(startRotation, beta.rotation, slidePercent);
           
            alpha.position = position;
            alpha.rotation = rotation;
           
            // Checked after the move, so the last frame evaluates the curve past 1, e.g. 1.2 after
            // 0.6 seconds with duration 0.5.
            if (fract > 1)
            {
                startedAt = null;
                enabled = false;
            }
        }
    }
}
