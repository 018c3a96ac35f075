/*
 * Drives the scripts of src/ through the stub engine, one case per test. The constructor starts
 * every test from an empty "Test" scene with the Horizontal and Vertical axes at zero and Jump
 * released, but Physics.gravity and Time carry on from earlier tests. Tests build objects with
 * Make, set script fields directly or through Wire, advance frames with Engine.Step and use Touch
 * to send the trigger messages the physics engine would send. Near then compares vectors by their
 * two-decimal text.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene, input and time are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each script's purpose, run as the host runs it, then the rules its branches rest on.
public class ScriptTests
{
    public ScriptTests()
    {
        // Loading a scene drops every object the last test made, so its scripts are no longer
        // stepped.
        SceneManager.LoadScene("Test");
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Input.SetButton("Jump", false);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    // What the scene sets, private serialized fields too.
    static void Wire(object script, string field, object value)
    {
        // Looks up public and private instance fields alike; the name must match the script's
        // field exactly, because GetField then returns null and SetValue throws.
        script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
    }

    // The physics engine's message, sent with the collider of an object tagged tag.
    static void Touch(GameObject target, string tag, string message = "OnTriggerEnter")
    {
        // A new object each call, tagged tag, with a BoxCollider at the origin on layer 0; it
        // stays in the scene, out of reach of the layer-8 ground mask.
        GameObject other = Make("Other " + tag);
        other.tag = tag;
        target.SendMessage(message, other.AddComponent<BoxCollider>());
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares text with two decimals, so values that round alike pass: -3.4525 and -3.45 both
        // read -3.45.
        Assert.Equal(expected.ToString(), actual.ToString());
    }

    static Component Add(GameObject gameObject, Type script)
    {
        // AddComponent<T> for a type known only at run time, as the Theory data gives it.
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(gameObject, null);
    }

    // A player standing on ground of layer 8, with a camera tagged MainCamera; returns its script.
    static Component Player(Type script, string groundField)
    {
        GameObject ground = Make("Ground", 0, -0.5f, 0);
        ground.layer = 8;
        ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject player = Make("Player", 0, 0.5f, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<SphereCollider>();
        player.AddComponent<Animator>();
        Component hero = Add(player, script);
        // 256 is the mask of the ground's layer 8; the player sphere's bottom at y 0 meets the
        // ground's top at y 0.
        Wire(hero, groundField, (LayerMask)(1 << 8));
        Wire(hero, "col", player.GetComponent<SphereCollider>());
        return hero;
    }

    [Fact]
    public void CameraControllerEasesTowardTheTargetOffset()
    {
        CameraController follow = Make("Camera").AddComponent<CameraController>();
        follow.target = Make("Target", 10, 0, 0).transform;
        Engine.Step(0.02f);
        // (1, 1.9, -1.9) is a tenth of (10, 19, -19), the target's position plus (0, 19, -19),
        // after one frame.
        Near(new Vector3(1, 1.9f, -1.9f), follow.transform.position);
    }

    [Fact]
    public void CameraMoveFollowsThePlayerUntilCameraOF()
    {
        GameObject player = Make("Player", 1, 2, 3);
        CameraMove cameraMove = Make("Camera").AddComponent<CameraMove>();
        cameraMove.cameraOffSet = new Vector3(0, 5, -5);
        Engine.Step(0.02f);
        // The player's (1, 2, 3) plus the offset (0, 5, -5).
        Near(new Vector3(1, 7, -2), cameraMove.transform.position);
        player.transform.position = new Vector3(4, 2, 3);
        Engine.Step(0.02f);
        Near(new Vector3(4, 7, -2), cameraMove.transform.position);
        cameraMove.cameraOF();
        player.transform.position = new Vector3(9, 9, 9);
        Engine.Step(0.02f);
        // After cameraOF the camera stays put even though the player moved.
        Near(new Vector3(4, 7, -2), cameraMove.transform.position);
    }

    [Theory]
    [InlineData(typeof(Conexiones))]
    [InlineData(typeof(ConexionesX))]
    [InlineData(typeof(Conexioneso))]
    public void WaypointTagsAdvanceTheChain(Type script)
    {
        GameObject chain = Make("Chain");
        Component conexiones = Add(chain, script);
        foreach (string field in "p1 p2 p3 p4 p5 p6 p7 p8 p9 p11 p22 p33 p44 p55 p66 p77 p88 inicio".Split(' '))
        {
            GameObject segment = Make(field);
            segment.SetActive(field == "inicio" || field == "p88");
            Wire(conexiones, field, segment);
        }
        Func<string, bool> shown = field => ((GameObject)script.GetField(field).GetValue(conexiones)).activeSelf;
        // A tag with no matching field, then Player: neither changes any segment.
        Touch(chain, "p10");
        Touch(chain, "Player");
        Assert.True(shown("inicio") && shown("p88") && !shown("p1") && !shown("p11"));
        // Tag p1 shows p1 and p11 and hides inicio; tag p9 then shows p9 and hides p88.
        Touch(chain, "p1");
        Assert.True(shown("p1") && shown("p11") && !shown("inicio"));
        Touch(chain, "p9");
        Assert.True(shown("p9") && !shown("p88"));
    }

    [Fact]
    public void HeroMovesAlongXAndJumpsWhileGrounded()
    {
        GameObject player = Player(typeof(hero), "groundLayers").gameObject;
        Input.SetAxis("Horizontal", 1);
        Engine.Step(0.02f);
        // x moves 0.1 in a 0.02 s frame, which is 5 units a second; y stays because the stub
        // simulates no physics.
        Near(new Vector3(0.1f, 0.5f, 0), player.transform.position);
        Input.PressKey(KeyCode.Space);
        Engine.Step(0.02f);
        // With the player on the ground, Space sets an upward velocity of 10.
        Near(new Vector3(0, 10, 0), player.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void HeroMoveAddsFallAndLowJumpGravity()
    {
        GameObject body = Make("Player");
        Rigidbody rigidbody = body.AddComponent<Rigidbody>();
        body.AddComponent<heroMove>().speed = 3;
        Input.SetAxis("Horizontal", 1);
        rigidbody.velocity = new Vector3(0, -1, 0);
        Engine.Step(0.1f);
        // speed 3 × 0.1 s = 0.3 along x.
        Near(new Vector3(0.3f, 0, 0), body.transform.position);
        // -1 − 9.81 × 2.5 × 0.1 = -3.4525 for a falling body.
        Near(new Vector3(0, -3.4525f, 0), rigidbody.velocity);
        rigidbody.velocity = new Vector3(0, 5, 0);
        Engine.Step(0.1f);
        // 5 − 9.81 × 2 × 0.1 = 3.038 for a rising body with Jump not held.
        Near(new Vector3(0, 3.038f, 0), rigidbody.velocity);
    }

    [Fact]
    public void HeroMoveLeavesARisingBodyAloneWhileJumpIsHeld()
    {
        GameObject body = Make("Player");
        Rigidbody rigidbody = body.AddComponent<Rigidbody>();
        body.AddComponent<heroMove>();
        Input.SetButton("Jump", true);
        rigidbody.velocity = new Vector3(0, 5, 0);
        Engine.Step(0.1f);
        // With Jump held, the upward 5 is left untouched.
        Near(new Vector3(0, 5, 0), rigidbody.velocity);
    }

    [Fact]
    public void BaseHero3DMovesAlongTheStartingCameraAxes()
    {
        GameObject player = Player(typeof(baseHero3D), "ground").gameObject;
        Wire(player.GetComponent<baseHero3D>(), "speed", 4f);
        player.GetComponent<baseHero3D>().jumpForce = 6;
        Transform camera = Camera.main.transform;
        // Set before the first Step, so it is the rotation the script sees when Start runs; its
        // level forward is +x and its right is −z.
        camera.rotation = Quaternion.Euler(new Vector3(30, 90, 0));
        Input.SetAxis("Vertical", 1);
        Engine.Step(0.5f);
        // speed 4 × 0.5 s = 2 along the camera's level forward, +x, and the player turns to face
        // that way.
        Near(new Vector3(2, 0.5f, 0), player.transform.position);
        Near(new Vector3(1, 0, 0), player.transform.forward);
        camera.rotation = Quaternion.identity;
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Engine.Step(0.5f);
        // The camera now looks along +z, yet Horizontal 1 moves 2 along −z, the right of the
        // rotation at the start.
        Near(new Vector3(2, 0.5f, -2), player.transform.position);
        Near(new Vector3(0, 0, -1), player.transform.forward);
        Input.SetAxis("Horizontal", 0);
        Input.PressKey(KeyCode.Space);
        Engine.Step(0.02f);
        Near(new Vector3(0, 6, 0), player.GetComponent<Rigidbody>().velocity);
        // No move input leaves the facing as it was.
        Near(new Vector3(0, 0, -1), player.transform.forward);
    }

    [Fact]
    public void Hero3DWalksJumpsAndSetsGravity()
    {
        GameObject player = Player(typeof(hero3D), "ground").gameObject;
        Animator animator = player.GetComponent<Animator>();
        Input.SetAxis("Horizontal", 1);
        Input.PressKey(KeyCode.Space);
        Engine.Step(0.1f);
        // 1 unit in 0.1 s, which is 10 units a second.
        Near(new Vector3(1, 0.5f, 0), player.transform.position);
        Near(new Vector3(0, 24, 0), player.GetComponent<Rigidbody>().velocity);
        // The constructor does not restore Physics.gravity.
        Near(new Vector3(0, -50, 0), Physics.gravity);
        Assert.True(animator.GetBool("walk") && animator.GetBool("jump"));
        Input.SetAxis("Horizontal", 0);
        Input.PressKey(KeyCode.Space);
        Engine.Step(0.1f);
        Assert.False(animator.GetBool("walk"));
        Near(new Vector3(1, 0, 0), player.transform.forward);
        Engine.Step(0.1f);
        Assert.False(animator.GetBool("walk") || animator.GetBool("jump"));
    }

    [Theory]
    [InlineData(typeof(hero), "groundLayers")]
    [InlineData(typeof(baseHero3D), "ground")]
    [InlineData(typeof(hero3D), "ground")]
    public void NoJumpWhileNotGrounded(Type script, string groundField)
    {
        Component hero = Player(script, groundField);
        // Sets a non-zero jump force, so a zero velocity can only mean the jump was refused.
        if (hero is baseHero3D) ((baseHero3D)hero).jumpForce = 10;
        GameObject player = hero.gameObject;
        // The sphere now spans y 2.5 to 3.5, clear of the ground's top at y 0.
        player.transform.position = new Vector3(0, 3, 0);
        Input.PressKey(KeyCode.Space);
        Engine.Step(0.02f);
        Near(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void LinerenderHoldsOnePositionPerPoint()
    {
        linerender line = Make("Line").AddComponent<linerender>();
        line.lineRenderer = line.gameObject.AddComponent<LineRenderer>();
        line.points = new[] { Make("A", 1, 2, 3).transform, Make("B", 4, 5, 6).transform };
        Engine.Step(0.02f);
        Assert.Equal(2, line.lineRenderer.positionCount);
        Near(new Vector3(1, 2, 3), line.lineRenderer.GetPosition(0));
        line.points[1].position = new Vector3(7, 8, 9);
        Engine.Step(0.02f);
        // Positions are read again each frame, so a moved point shows up after the next Step.
        Near(new Vector3(7, 8, 9), line.lineRenderer.GetPosition(1));
    }

    [Fact]
    public void BaseLineFollowsPointsAndWritesTheEndPoint()
    {
        baseLine line = Make("Line").AddComponent<baseLine>();
        line.lineRenderer = line.gameObject.AddComponent<LineRenderer>();
        line.points = new[] { Make("A", 1, 0, 0).transform, Make("B", 2, 0, 0).transform, Make("C", 3, 0, 0).transform };
        line.playerPos = Make("Player", 9, 9, 9);
        line.lastPoint = 1;
        Engine.Step(0.02f);
        Assert.Equal(3, line.lineRenderer.positionCount);
        Near(new Vector3(3, 0, 0), line.lineRenderer.GetPosition(2));
        line.pointEnd(new Vector3(5, 5, 5));
        // pointEnd writes the given point at index lastPoint, which is 1, and the player's (9, 9,
        // 9) after it.
        Near(new Vector3(5, 5, 5), line.lineRenderer.GetPosition(1));
        Near(new Vector3(9, 9, 9), line.lineRenderer.GetPosition(2));
    }

    /// <summary>
    /// dynamic lets the tests read point and call pointOld on pointA or basePoint alike; the Step
    /// runs Start before any touch.
    /// </summary>
    static dynamic Checkpoint(Type script)
    {
        GameObject point = Make("Checkpoint");
        point.AddComponent<BoxCollider>();
        dynamic checkpoint = Add(point, script);
        Engine.Step(0.02f);
        return checkpoint;
    }

    [Theory]
    [InlineData(typeof(pointA))]
    [InlineData(typeof(basePoint))]
    public void PlayerSetsTheCheckpointUntilPointOld(Type script)
    {
        dynamic checkpoint = Checkpoint(script);
        BoxCollider collider = ((Component)checkpoint).GetComponent<BoxCollider>();
        Touch(((Component)checkpoint).gameObject, "Player");
        Assert.True(checkpoint.point);
        Assert.False(collider.enabled);
        checkpoint.pointOld();
        // Turned back on by hand, the collider is off again after one frame, and point stays
        // false.
        collider.enabled = true;
        Engine.Step(0.02f);
        Assert.False(checkpoint.point);
        Assert.False(collider.enabled);
    }

    [Theory]
    [InlineData(typeof(pointA))]
    [InlineData(typeof(basePoint))]
    public void OtherTagTurnsTheCheckpointOffWithoutSettingIt(Type script)
    {
        dynamic checkpoint = Checkpoint(script);
        Touch(((Component)checkpoint).gameObject, "box");
        Assert.False(checkpoint.point);
        Assert.False(((Component)checkpoint).GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LineChangePutsPointBOnPointA()
    {
        Make("Point").AddComponent<pointA>();
        // Objects named pointA and pointB; LineChange moves pointB onto pointA's (3, 4, 5).
        Make("pointA", 3, 4, 5);
        GameObject pointB = Make("pointB");
        line line = Make("Line").AddComponent<line>();
        Engine.Step(0.02f);
        line.LineChange();
        Near(new Vector3(3, 4, 5), pointB.transform.position);
    }

    [Fact]
    public void EnemyTouchedByThePlayerReloadsTheScene()
    {
        // Loads Level1 first so that a reload keeps that name; the null from Find shows the enemy
        // went with the old objects.
        SceneManager.LoadScene("Level1");
        GameObject enemyObject = Make("Enemy");
        enemyObject.AddComponent<enemy>();
        Engine.Step(0.02f);
        Touch(enemyObject, "Player");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void PatrolLoopsThroughItsPoints()
    {
        patrol route = Make("Enemy", 5, 5, 5).AddComponent<patrol>();
        route.patrolPoints = new[] { Make("A").transform, Make("B", 2, 0, 0).transform };
        route.moveSpeed = 1;
        Engine.Step(0.5f);
        // It starts from point A, not its own (5, 5, 5): 1 × 0.5 s = 0.5 toward B.
        Near(new Vector3(0.5f, 0, 0), route.transform.position);
        for (int i = 0; i < 3; i++) Engine.Step(0.5f);
        // Three more 0.5 steps: 0.5 + 1.5 = 2, which is point B.
        Near(new Vector3(2, 0, 0), route.transform.position);
        Engine.Step(0.5f);
        // Then back toward A: 2 − 0.5 = 1.5.
        Near(new Vector3(1.5f, 0, 0), route.transform.position);
    }

    [Fact]
    public void LevelEndShowsTextThenLoadsAfterADelay()
    {
        loadLevel goal = Make("Goal").AddComponent<loadLevel>();
        goal.endText = Make("End Text");
        goal.endText.SetActive(false);
        goal.nameScene = "Level2";
        Engine.Step(0.02f);
        Touch(goal.gameObject, "Player");
        Assert.True(goal.endText.activeSelf);
        for (int i = 0; i < 70; i++) Engine.Step(0.02f);
        // 70 frames × 0.02 s = 1.4 s after the touch, and the new scene has not loaded yet.
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        for (int i = 0; i < 6; i++) Engine.Step(0.02f);
        // 76 frames, about 1.52 s: loaded, so the delay is over 1.4 s and at most about 1.52 s.
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        // SceneLoad loads at once, with no delay.
        Make("Menu Goal").AddComponent<loadLevel>().SceneLoad("Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadScenesLoadsTheNamedScene()
    {
        Make("Menu").AddComponent<loadScenes>().SceneLoad("Level3");
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
        // Loading dropped the Menu object, so Find no longer sees it.
        Assert.Null(GameObject.Find("Menu"));
    }

    [Theory]
    [InlineData("Player")]
    [InlineData("box")]
    public void WallSinksWhilePlayerOrBoxStays(string tag)
    {
        moveWall plate = Make("Plate").AddComponent<moveWall>();
        plate.wall = Make("Wall");
        Touch(plate.gameObject, tag, "OnTriggerStay");
        // One stay message before a 0.2 s frame lowers the wall by 1, which is 5 units a second.
        Engine.Step(0.2f);
        Near(new Vector3(0, -1, 0), plate.wall.transform.position);
    }

    [Fact]
    public void WallStopsBelowMinusSixAndIgnoresOtherTags()
    {
        moveWall plate = Make("Plate").AddComponent<moveWall>();
        plate.wall = Make("Wall", 0, -5.9f, 0);
        Touch(plate.gameObject, "Enemy", "OnTriggerStay");
        Engine.Step(0.1f);
        // With the Enemy tag, the wall stays at −5.9.
        Near(new Vector3(0, -5.9f, 0), plate.wall.transform.position);
        Touch(plate.gameObject, "Player", "OnTriggerStay");
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        // First 0.1 s frame: −5.9 − 0.5 = −6.4; the second frame leaves it there.
        Near(new Vector3(0, -6.4f, 0), plate.wall.transform.position);
    }

    [Fact]
    public void CollectibleShowsVfxForThePlayer()
    {
        pointCollect coin = Make("Coin").AddComponent<pointCollect>();
        coin.vfx = Make("Vfx");
        coin.vfx.SetActive(false);
        Touch(coin.gameObject, "Player");
        Assert.True(coin.vfx.activeSelf);
    }

    [Fact]
    public void EnemyAndCollectibleIgnoreOtherTags()
    {
        GameObject enemyObject = Make("Enemy");
        enemyObject.AddComponent<enemy>();
        pointCollect coin = enemyObject.AddComponent<pointCollect>();
        coin.vfx = Make("Vfx");
        coin.vfx.SetActive(false);
        // With the box tag the enemy neither reloads nor is removed, and the vfx stays hidden.
        Touch(enemyObject, "box");
        Assert.NotNull(GameObject.Find("Enemy"));
        Assert.False(coin.vfx.activeSelf);
    }

    [Fact]
    public void RotationTurnsSpeedDegreesAboutYEachFrame()
    {
        rotation spinner = Make("Coin").AddComponent<rotation>();
        spinner.speed = 90;
        Engine.Step(0.02f);
        // A 0.02 s frame turns 90°, so the coin faces +x instead of +z.
        Near(new Vector3(1, 0, 0), spinner.transform.forward);
        Engine.Step(0.5f);
        // A 0.5 s frame turns another 90° to −z, so the turn per frame does not scale with
        // deltaTime.
        Near(new Vector3(0, 0, -1), spinner.transform.forward);
    }
}
