// The engine's part of a run, in place of Unity: it creates each scene's objects with the
// scripts in src/, sets the fields that the inspector would set, and runs the frames with the
// keys read from standard input, one line a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Each Frame runs one physics step of this length, so a horizontal velocity of 2 moves the
    /// player 0.04 per frame.
    /// </summary>
    const float fixedDeltaTime = 0.02f;
    const float gravity = -9.81f;

    public List<GameObject> objects;
    public GameObject player, groundCheck, platform, camera;
    public GameObject cursor, fightMenu, dropDown;
    public Text[] rows;
    public GameObject[] arrows;
    /// <summary>
    /// started sends Start once per loaded scene, on its first Frame; onPlatform keeps the last
    /// step's contact so OnTriggerExit2D goes out only on the step that leaves the ground.
    /// </summary>
    bool started, onPlatform;

    public static void Main()
    {
        Program program = new Program("Market");
        string line;
        while ((line = Console.ReadLine()) != null) {
            // Every word must be a KeyCode name or Enum.Parse throws; an empty line runs a frame
            // with no key held.
            program.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
            Console.WriteLine(program.Show());
        }
    }

    public Program(string firstScene)
    {
        // Input is static and shared by every Program, so keys left held by an earlier run are
        // cleared before the first frame.
        Input.SetKeys(new KeyCode[0]);
        SceneManager.LoadScene(firstScene);
        Load(SceneManager.EndOfFrame());
    }

    GameObject Create(string name, params Type[] componentTypes)
    {
        GameObject gameObject = new GameObject(name);
        foreach (Type componentType in componentTypes) {
            gameObject.AddComponent(componentType);
        }
        objects.Add(gameObject);
        return gameObject;
    }

    void Load(string sceneName)
    {
        // Only player is reset, so Frame and Show tell the Market scene from the Fight scene by
        // player being null.
        objects = new List<GameObject>();
        player = null;
        started = onPlatform = false;
        if (sceneName == "Market") {
            // The platform stays at the origin, so y 0 is the ground that PhysicsStep snaps to.
            platform = Create("Platform", typeof(Collider2D));
            platform.layer = LayerMask.NameToLayer("Platform");
            groundCheck = Create("GroundCheck", typeof(GroundCheck));
            player = Create("Player", typeof(Player), typeof(Movements), typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer));
            player.GetComponent<Movements>().groundCheck = groundCheck;
            camera = Create("Main Camera", typeof(FollowPlayer));
            camera.GetComponent<FollowPlayer>().player = player;
        }
        else if (sceneName == "Fight") {
            fightMenu = Create("FightMenu");
            dropDown = Create("Dropdown");
            dropDown.SetActive(false);
            // Rows in screen order; arrows[0] is the up arrow and arrows[1] the down arrow, as
            // Show labels them.
            rows = new[] { "Row1", "Row2", "Row3" }.Select(name => Create(name, typeof(Text)).GetComponent<Text>()).ToArray();
            arrows = new[] { Create("UpArrow"), Create("DownArrow") };
            FightSceneManager fightSceneManager = Create("FightSceneManager", typeof(FightSceneManager)).GetComponent<FightSceneManager>();
            fightSceneManager.fightMenu = fightMenu;
            fightSceneManager.dropDown = dropDown;
            cursor = Create("Cursor", typeof(Cursor));
            cursor.transform.position = new Vector2(-0.887f, -0.025f);
            cursor.GetComponent<Cursor>().fightSceneManager = fightSceneManager;
            cursor.GetComponent<Cursor>().dropDownTexts = rows;
            cursor.GetComponent<Cursor>().dropDownArrows = arrows;
        }
        Create("SceneChanger", typeof(SceneChanger));
        Create("Controls", typeof(Controls));
    }

    public void Frame(params KeyCode[] keys)
    {
        // Set first, so GetKeyDown holds only in the first frame a key is down: F held over two
        // frames switches scene once.
        Input.SetKeys(keys);
        if (!started) {
            Send("Start");
            started = true;
        }
        // FixedUpdate runs before the physics step and Update after it, so Update sees this step's
        // position and velocity.
        Send("FixedUpdate");
        if (player != null) {
            PhysicsStep();
        }
        Send("Update");
        // A scene asked for anywhere in this frame is built only now, and its Start waits for the
        // next Frame.
        string loaded = SceneManager.EndOfFrame();
        if (loaded != null) {
            Load(loaded);
        }
    }

    void Send(string methodName)
    {
        // ToList fixes the receivers first: an object deactivated during the pass still gets this
        // message, and one activated or created waits for the next Send.
        foreach (GameObject gameObject in objects.Where(gameObject => gameObject.activeSelf).ToList()) {
            gameObject.SendMessage(methodName);
        }
    }

    // Gravity, then the position moved by the velocity; the platform's top is the ground, where
    // the player stops falling and the GroundCheck, which goes with the player, touches it.
    void PhysicsStep()
    {
        Rigidbody2D rb = player.GetComponent<Rigidbody2D>();
        Vector3 position = player.transform.position;
        float ground = platform.transform.position.y;
        // Velocity changes before position: from rest vy becomes -0.1962 and y becomes -0.0039, at
        // or below the ground, so the player is put back to y 0 with vy 0.
        rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y + gravity * fixedDeltaTime);
        position = new Vector3(position.x + rb.velocity.x * fixedDeltaTime, position.y + rb.velocity.y * fixedDeltaTime, position.z);
        bool wasOnPlatform = onPlatform;
        onPlatform = position.y <= ground;
        if (onPlatform) {
            position.y = ground;
            rb.velocity = new Vector2(rb.velocity.x, 0);
        }
        player.transform.position = position;
        groundCheck.transform.position = position;
        if (onPlatform) {
            groundCheck.SendMessage("OnTriggerStay2D", platform.GetComponent<Collider2D>());
        }
        else if (wasOnPlatform) {
            groundCheck.SendMessage("OnTriggerExit2D", platform.GetComponent<Collider2D>());
        }
    }

    /// <summary>
    /// Prints the Market state when a player exists, otherwise the Fight menu state; vectors show
    /// two decimals.
    /// </summary>
    public string Show()
    {
        string scene = SceneManager.GetActiveScene().name;
        if (player != null) {
            return $"{scene} player {player.transform.position} velocity {player.GetComponent<Rigidbody2D>().velocity}"
                + $" isWalking {player.GetComponent<Animator>().GetBool("isWalking")} flipX {player.GetComponent<SpriteRenderer>().flipX}"
                + $" isGrounded {groundCheck.GetComponent<GroundCheck>().isGrounded} camera {camera.transform.position}";
        }
        return $"{scene} {Cursor.state} cursor {cursor.transform.position} menu {fightMenu.activeSelf} dropdown {dropDown.activeSelf}"
            + $" rows [{string.Join(" | ", rows.Select(row => row.text))}] up arrow {arrows[0].activeSelf} down arrow {arrows[1].activeSelf}";
    }
}
