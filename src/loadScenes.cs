/*
 * Offers one call that loads a named scene in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadScenes : MonoBehaviour
{
    public void SceneLoad(string nameScene)
    {
        SceneManager.LoadScene(nameScene);
    }
}
