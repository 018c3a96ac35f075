using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Reloading the active scene by name restarts the level from its initial state.
        if (other.gameObject.tag == "Player") SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
