// A plain stand-in for the Unity engine, written for the scripts in src/: scenes are only names,
// and none is written. Loading one drops the objects of the scene before and tells the host.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Untitled" };

        // The host builds the new scene's objects when it is told.
        public static event Action<Scene> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in GameObject.scene)
            {
                gameObject.dropped = true;
            }
            GameObject.scene.Clear();
            active = new Scene { name = sceneName };
            if (sceneLoaded != null) sceneLoaded(active);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
