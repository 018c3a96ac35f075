/*
 * Ends a level when the Player enters the trigger: endText appears, and after 1.5 seconds
 * nameScene loads. SceneLoad loads a given scene immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadLevel : MonoBehaviour
{
    public string nameScene;
    public GameObject endText;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") ModeSelect();
    }

    public void ModeSelect()
    {
        // Started by name, so the string must match Wait.
        StartCoroutine("Wait");
        endText.SetActive(true);

    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(nameScene);
    }
    public void SceneLoad(string nameScene)
    {
        SceneManager.LoadScene(nameScene);
    }
}
