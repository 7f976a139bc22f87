/*
 * Runs the Market scene through Program and checks walking, jumping, landing, the camera and which
 * colliders count as ground. Market() runs one frame first: Start goes out, and the physics step
 * pulls the resting player to y 0 and sends OnTriggerStay2D, so the player begins grounded.
 * Positions and velocities follow Program's 0.02 s step and -9.81 gravity.
 */
using UnityEngine;
using Xunit;

// The scripts share statics (Input, SceneManager, Controls, Cursor.state), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MarketTests
{
    static Program Market()
    {
        Program program = new Program("Market");
        program.Frame();
        return program;
    }

    static Vector2 Velocity(Program program) => program.player.GetComponent<Rigidbody2D>().velocity;
    static bool IsWalking(Program program) => program.player.GetComponent<Animator>().GetBool("isWalking");
    static bool IsGrounded(Program program) => program.groundCheck.GetComponent<GroundCheck>().isGrounded;

    [Fact]
    public void ArrowsWalkTheWayTheyPointAndNoKeyStops()
    {
        Program program = Market();
        program.Frame(KeyCode.RightArrow);
        Assert.Equal(2f, Velocity(program).x);
        Assert.True(IsWalking(program));
        Assert.False(program.player.GetComponent<SpriteRenderer>().flipX);
        // 2 × 0.02 = 0.04 after one frame; the left frame then brings x back to 0.
        Assert.Equal(0.04f, program.player.transform.position.x, 4);

        program.Frame(KeyCode.LeftArrow);
        Assert.Equal(-2f, Velocity(program).x);
        Assert.True(IsWalking(program));
        Assert.True(program.player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(0f, program.player.transform.position.x, 4);

        program.Frame();
        Assert.Equal(0f, Velocity(program).x);
        Assert.False(IsWalking(program));
    }

    [Fact]
    public void JumpLeavesThePlatformIsRefusedInTheAirAndLandsGrounded()
    {
        Program program = Market();
        Assert.True(IsGrounded(program));
        program.Frame(KeyCode.UpArrow);
        // 5, the expected jump speed, less one gravity step of 0.1962; y is now above 0, so
        // OnTriggerExit2D clears the grounded flag.
        Assert.Equal(5f - 9.81f * 0.02f, Velocity(program).y, 4);
        Assert.False(IsGrounded(program));

        program.Frame(KeyCode.UpArrow, KeyCode.RightArrow);
        // Another full gravity step with UpArrow still held shows no second jump, and walking
        // stays off in the air despite RightArrow.
        Assert.Equal(5f - 2 * 9.81f * 0.02f, Velocity(program).y, 4);
        Assert.False(IsWalking(program));

        // A jump at 5 lasts about 2 × 5 / 9.81 ≈ 1.02 s, near 51 frames, so 60 bounds the loop
        // with room to spare.
        for (int frame = 0; frame < 60 && !IsGrounded(program); frame++) {
            program.Frame();
        }
        Assert.True(IsGrounded(program));
        Assert.Equal(0f, program.player.transform.position.y);
    }

    [Fact]
    public void CameraFollowsThePlayerAtZMinusTen()
    {
        Program program = Market();
        program.Frame(KeyCode.RightArrow, KeyCode.UpArrow);
        program.Frame(KeyCode.RightArrow);
        Vector3 player = program.player.transform.position, camera = program.camera.transform.position;
        Assert.True(player.x > 0 && player.y > 0);
        Assert.Equal((player.x, player.y, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void OnlyAPlatformSetsOrClearsGrounded()
    {
        Program program = Market();
        // The wall is never added to Program's objects and keeps the default layer 0, unlike the
        // platform's layer from NameToLayer.
        GameObject wall = new GameObject("Wall");
        wall.AddComponent(typeof(Collider2D));
        program.groundCheck.SendMessage("OnTriggerStay2D", wall.GetComponent<Collider2D>());
        Assert.True(IsGrounded(program));
        program.groundCheck.SendMessage("OnTriggerExit2D", wall.GetComponent<Collider2D>());
        Assert.True(IsGrounded(program));

        program.Frame(KeyCode.UpArrow);
        Assert.True(Velocity(program).y > 0);
        Assert.False(IsGrounded(program));
        program.groundCheck.SendMessage("OnTriggerStay2D", wall.GetComponent<Collider2D>());
        Assert.False(IsGrounded(program));
    }
}
