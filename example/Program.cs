// Does the Unity host's part for one small level: makes the objects its scene would hold, adds the
// scripts from src/, steps frames under scripted input and sends the trigger messages that the
// engine's physics would send while the player is at a thing.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Each object made here joins the stub's scene list, so Engine.Step steps its scripts and a
    /// later LoadScene drops it.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static void Main()
    {
        // Loading first clears any earlier objects, and it runs before the sceneLoaded handler is
        // attached, so this load never sets loaded and the frame loop still starts.
        SceneManager.LoadScene("Level1");
        GameObject ground = Make("Ground", 0, -0.5f, 0);
        ground.layer = 8;
        ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);

        GameObject player = Make("Player", 0, 0.5f, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Collider playerCollider = player.AddComponent<SphereCollider>();
        player.AddComponent<Animator>();
        // 1 << 8 is 256, the mask for the ground's layer 8; CheckCapsule counts an object only
        // when the mask and 1 << layer share a bit.
        player.AddComponent<hero3D>().ground = 1 << 8;

        GameObject camera = Make("Main Camera", 0, 19, -19);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().target = player.transform;

        GameObject coin = Make("Coin", 5, 0.5f, 0);
        coin.AddComponent<rotation>().speed = 2;
        GameObject vfx = Make("Vfx", 5, 0.5f, 0);
        vfx.SetActive(false);
        coin.AddComponent<pointCollect>().vfx = vfx;

        GameObject enemyObject = Make("Enemy", 0, 0.5f, 8);
        patrol route = enemyObject.AddComponent<patrol>();
        route.patrolPoints = new[] { Make("Patrol A", 0, 0.5f, 8).transform, Make("Patrol B", 6, 0.5f, 8).transform };
        route.moveSpeed = 2;
        enemyObject.AddComponent<enemy>();

        GameObject plate = Make("Plate", 10, 0.5f, 0);
        GameObject wall = Make("Wall", 12, 1, 0);
        plate.AddComponent<moveWall>().wall = wall;

        GameObject goal = Make("Goal", 15, 0.5f, 0);
        GameObject endText = Make("End Text", 0, 0, 0);
        endText.SetActive(false);
        loadLevel level = goal.AddComponent<loadLevel>();
        level.endText = endText;
        level.nameScene = "Level2";

        string loaded = null;
        // Only a load that a script starts while the loop runs sets this, such as the goal's or a
        // touched enemy's; any non-null value ends the loop.
        SceneManager.sceneLoaded += scene => loaded = scene.name;
        GameObject[] things = { coin, enemyObject, plate, goal };
        // Holds the things the player is within one unit of; HashSet.Add returns false for one
        // already there, so OnTriggerEnter goes out once per entry.
        HashSet<GameObject> inside = new HashSet<GameObject>();
        // Engine.Step clears pressed keys at its end, so Space is down on frame 1 only.
        Input.PressKey(KeyCode.Space);
        // At most 250 frames of 0.02 s, which is 5 s of game time.
        for (int frame = 1; loaded == null && frame <= 250; frame++)
        {
            // Holds right until the player reaches x 15, the goal's x, then lets go.
            Input.SetAxis("Horizontal", player.transform.position.x < 15 ? 1 : 0);
            Engine.Step(0.02f);
            if (frame == 1) Console.WriteLine("jump: velocity " + player.GetComponent<Rigidbody>().velocity + ", Physics.gravity " + Physics.gravity);
            foreach (GameObject thing in things)
            {
                Vector3 gap = thing.transform.position - player.transform.position;
                // This is the squared distance, so the test means under one unit: a player at
                // (4.2, 0.5, 0) is 0.8 from the coin, and 0.64 < 1.
                bool near = gap.x * gap.x + gap.y * gap.y + gap.z * gap.z < 1;
                if (near && inside.Add(thing))
                {
                    Console.WriteLine("t=" + Time.time.ToString("F2") + " player enters " + thing.name);
                    thing.SendMessage("OnTriggerEnter", playerCollider);
                }
                // Once a scene has loaded, the old objects are dropped, so no more stay messages
                // go to them.
                if (near && loaded == null) thing.SendMessage("OnTriggerStay", playerCollider);
                // Forgetting a thing once the player is away lets a later return send
                // OnTriggerEnter again.
                if (!near) inside.Remove(thing);
            }
            // Every 50 frames, which is one second of game time, and on the frame a load happened.
            if (frame % 50 == 0 || loaded != null)
            {
                Console.WriteLine("t=" + Time.time.ToString("F2") + " player " + player.transform.position + " camera " + camera.transform.position
                    + " coin shown " + vfx.activeSelf + " wall y " + wall.transform.position.y.ToString("F2")
                    + " enemy " + enemyObject.transform.position + " end text " + endText.activeSelf);
            }
        }
        Console.WriteLine("scene loaded: " + loaded);
    }
}
