using UnityEngine;

/// <summary>
/// Moves the player relative to the camera's starting view, and jumps with an impulse while
/// grounded.
/// </summary>
public class baseHero3D : MonoBehaviour
{
    Vector3 forward;
    Vector3 right;

    //jump
    public float jumpForce;

    Rigidbody rb;

    public GameObject player;
    //velocidad horizontal
    [SerializeField]
    float speed = 0f;

    public SphereCollider col;
    public LayerMask ground;

    public float fmulty = 2.5f;
    public float lmulty = 2f;
    // Start is called before the first frame update
    void Start()
    {
        // The camera direction is read only once, so later camera turns do not change the movement
        // axes. Dropping y keeps movement on the XZ plane.
        forward = Camera.main.transform.forward;
        forward.y = 0;
        forward = Vector3.Normalize(forward);
        // Turning forward 90 degrees about Y gives the ground-level right, e.g. forward (0,0,1)
        // becomes right (1,0,0).
        right = (Quaternion.Euler(new Vector3(0, 90, 0)) * forward);
        col = GetComponent<SphereCollider>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        //salto
        if (IsGrounded() && Input.GetKeyDown(KeyCode.Space))
        {
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
        }

        if (Input.anyKey)
            Move();
    }
    private void Move()
    {
        //Estos son los que me llevan a ambos extremos del eje XZ
        Vector3 rightMovement = right * speed * Time.deltaTime * Input.GetAxis("Horizontal");
        Vector3 upMovement = forward * speed * Time.deltaTime * Input.GetAxis("Vertical");

        //Esto es la rotación, no la moví para que no se mueva solo
        Vector3 heading = Vector3.Normalize(rightMovement + upMovement);
        if (heading != Vector3.zero) transform.forward = heading;

        //Este es el que finalmente me mueve al personaje
        transform.position += rightMovement;
        transform.position += upMovement;
    }
    /// <summary>
    /// A capsule from the collider centre down to its bottom, at 90% of the radius, is tested
    /// against the ground layers only.
    /// </summary>
    bool IsGrounded()
    {
        return Physics.CheckCapsule(col.bounds.center, new Vector3(col.bounds.center.x, col.bounds.min.y, col.bounds.center.z), col.radius * .9f, ground);
    }
}
