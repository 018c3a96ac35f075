/*
 * Acts as a one-shot checkpoint: entering its box trigger sets point if the entrant is the Player,
 * then disables the collider.
 */
using UnityEngine;

public class pointA : MonoBehaviour
{
    Vector3 pos;
    BoxCollider col;
    public linerender pointLast;
    public bool point = false;
    public bool pointOldie = false;

    public void pointOld()
    {
        pointOldie = true;
        Debug.Log("oldie");
    }
    void Start()
    {
        col = GetComponent<BoxCollider>();


    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") point = true;
        // This runs for any entering object, not only the Player.
        col.enabled = false;
        Debug.Log("Posi " + other.gameObject.transform.position);
        Debug.Log("Punto A");
    }
    void Update()
    {
        // After pointOld, each frame keeps the collider off and point cleared.
        if (pointOldie)
        {
            col.enabled = false;
            point = false;
        }
    }

}
