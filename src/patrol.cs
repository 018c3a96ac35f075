using UnityEngine;

public class patrol : MonoBehaviour
{
    //obtengo la ruta para el enemigo
    public Transform[] patrolPoints;
    //velocidad enemigo
    public float moveSpeed;
    //obtengo la posision inicial
    private int currentPoint;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = patrolPoints[0].position;
        currentPoint = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's Vector3 == is approximate, and MoveTowards lands exactly on the target once it
        // is within one step.
        if (transform.position == patrolPoints[currentPoint].position)
        {
            currentPoint++;
        }

        // Wrapping to 0 loops the route. patrolPoints must not be empty, or Start throws.
        if (currentPoint >= patrolPoints.Length)
        {
            currentPoint = 0;
        }

        transform.position = Vector3.MoveTowards(transform.position, patrolPoints[currentPoint].position, moveSpeed * Time.deltaTime);
    }
}
