using UnityEngine;

public class pointCollect : MonoBehaviour
{
    public GameObject vfx;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Shows vfx whenever the Player enters. Nothing here hides it again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") vfx.SetActive(true);
    }
}
