using UnityEngine;

/// <summary>
/// Moves only along world X with MovePosition, and jumps with an impulse while grounded.
/// </summary>
public class hero : MonoBehaviour
{
    private Rigidbody rig;

    public LayerMask groundLayers;
    public SphereCollider col;

    //velocidad horizontal
    public float speed = 5f;
    public float jumpForce = 10f;
    public float fmulty = 2.5f;
    public float lmulty = 2f;
    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

        // Speed is scaled by deltaTime to give units per second, e.g. 5 * 0.02 = 0.1 units per
        // frame at full input.
        float horizontalInput = Input.GetAxis("Horizontal");

        //Establece la dirección basada en el valor  horizontal
        Vector3 direction = new Vector3(horizontalInput, 0f, 0f) * speed * Time.deltaTime;

        // Mueve el personaje con RigidBody
        rig.MovePosition(transform.position + direction);

        //salto
        if (IsGrounded() && Input.GetKeyDown(KeyCode.Space))
        {
            rig.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
        }
    }
    bool IsGrounded()
    {
        // A capsule from the collider centre down to its bottom, at 90% of the radius, is tested
        // against groundLayers only.
        return Physics.CheckCapsule(col.bounds.center, new Vector3(col.bounds.center.x, col.bounds.min.y, col.bounds.center.z), col.radius * .9f, groundLayers);
    }
}
