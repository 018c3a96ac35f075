using UnityEngine;

public class moveWall : MonoBehaviour
{
    public GameObject wall;
    public bool wallMove;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (wallMove)
        {
            // Sinks at 5 units per second along the wall's local down axis.
            wall.transform.Translate(Vector3.down * Time.deltaTime * 5);
        }
        // Sinking switches off once the wall is below y = -6.
        if (wall.transform.position.y < -6) wallMove = false;
    }
    void OnTriggerStay(Collider col)
    {
        // Every physics step a Player or box stays inside the trigger, sinking is switched on until
        // the wall is below y = -6.
        if ((col.gameObject.tag == "Player" || col.gameObject.tag == "box") && wall.transform.position.y >= -6) wallMove = true;
    }
}
