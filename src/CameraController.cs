/*
 * Eases this camera each late frame toward a point offset from target by yPos and zOffset.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public Transform target;
    public float lerpSpeed = 5;
    public float zOffset = -19.0f;
    public float yPos = 19.0f;
    void LateUpdate()
    {
        Vector3 start = transform.position;
        Vector3 end = new Vector3(target.position.x, yPos + target.position.y, target.position.z + zOffset);
        // Covers deltaTime*lerpSpeed of the remaining gap, e.g. 0.02*5 = 10% per frame.
        transform.position = Vector3.Lerp(start, end, Time.deltaTime * lerpSpeed);
    }

}
