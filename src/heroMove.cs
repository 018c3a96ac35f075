using UnityEngine;

/// <summary>
/// Moves along world X, and adds extra downward velocity for a faster fall and a shorter jump once
/// Jump is released.
/// </summary>
public class heroMove : MonoBehaviour
{

    private Rigidbody rig;

    //velocidad horizontal
    public float speed = 0f;
    public float speedJump = 0f;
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

        float horizontalInput = Input.GetAxis("Horizontal");

        //Establece la dirección basada en el valor  horizontal
        Vector3 direction = new Vector3(horizontalInput, 0f, 0f) * speed * Time.deltaTime;

        // Mueve el personaje con RigidBody
        rig.MovePosition(transform.position + direction);

        //GRAVEDAD MOVIMIENTOS
        if (rig.velocity.y < 0)
        {
            // Uses the 2D gravity setting, e.g. with -9.81 and fmulty 2.5, velocity.y drops 24.5
            // more per second while falling.
            rig.velocity += Vector3.up * Physics2D.gravity.y * fmulty * Time.deltaTime;
        }
        else if (rig.velocity.y > 0 && !Input.GetButton("Jump"))
        {
            // Rising without Jump held pulls down by lmulty times gravity, which cuts the jump
            // short.
            rig.velocity += Vector3.up * Physics2D.gravity.y * lmulty * Time.deltaTime;
        }

    }
}
