using UnityEngine;

public class rotation : MonoBehaviour
{
    public float speed = 0f;

    // Update is called once per frame
    void Update()
    {
        // Turns speed degrees per frame, so the rate changes with frame rate.
        transform.Rotate(0, speed, 0);
    }
}
