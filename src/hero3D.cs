using UnityEngine;

/// <summary>
/// Camera-relative mover that drives the walk and jump animator flags and sets global gravity.
/// </summary>
public class hero3D : MonoBehaviour
{
    public GameObject p1;
    Vector3 forward;
    Vector3 right;

    //jump
    private float jumpForce = 1200f;
    float gravityStre = -50f;

    Rigidbody rb;
    
    public GameObject player;
    //velocidad horizontal
    private float speed = 10f;

    public SphereCollider col;
    public LayerMask ground;
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // The camera direction is read only once, so later camera turns do not change the movement
        // axes.
        forward = Camera.main.transform.forward;
        forward.y = 0;
        forward = Vector3.Normalize(forward);
        right = (Quaternion.Euler(new Vector3(0, 90, 0)) * forward);

        col = GetComponent<SphereCollider>();
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        //limita a gravedad en el eje Y
        Vector3 gravity = new Vector3 (0,gravityStre,0);
        // Physics.gravity is global, so this sets gravity for every rigidbody each frame.
        Physics.gravity = gravity;

        //salto
        if (IsGrounded() && Input.GetKeyDown(KeyCode.Space))
        {
            // Uses the default ForceMode.Force, which is scaled by the physics step, not an
            // impulse.
            rb.AddForce(new Vector3(0, jumpForce, 0));
            anim.SetBool("jump", true);
        }

        if (Input.anyKey)
            Move();
    }
    private void Move()
    {
        anim.SetBool("walk", Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0);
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
    bool IsGrounded()
    {
        // Update always calls this first, so both flags are cleared each frame, and Move sets walk
        // again while a direction is held.
        anim.SetBool("jump", false);
        anim.SetBool("walk", false);
        return Physics.CheckCapsule(col.bounds.center, new Vector3(col.bounds.center.x, col.bounds.min.y, col.bounds.center.z), col.radius * .9f, ground);
    }


}
