/*
 * Moves the player in FixedUpdate by setting horizontal velocity from the held keys while keeping
 * vertical velocity.
 */
using UnityEngine;

public class Movements : MonoBehaviour
{
    private float xSpeed = 2.0f;
    private float ySpeed = 5.0f;
    private Rigidbody2D rb;
    public GameObject groundCheck;
    private Animator animator;
    private SpriteRenderer spriteRenderer;



    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        Move();
    }

    public void Move()
    {
        if (Input.GetKey(Controls.right)) {
            rb.velocity = new Vector3(xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking", true);
            spriteRenderer.flipX = false;
        }
        else if (Input.GetKey(Controls.left)) {
            rb.velocity = new Vector3(-xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking", true);
            spriteRenderer.flipX = true;
        }
        else {
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
            animator.SetBool("isWalking", false);

        }

        // The jump only sets vertical speed while the GroundCheck flag is true, so holding up
        // reapplies it each physics step until the trigger leaves the platform.
        if (Input.GetKey(Controls.up) && groundCheck.GetComponent<GroundCheck>().isGrounded) {
            rb.velocity = new Vector3(rb.velocity.x, ySpeed, 0);
        }

        // Overrides the walking flag set above, so the walk animation stops while airborne.
        if (groundCheck.GetComponent<GroundCheck>().isGrounded == false) {
            animator.SetBool("isWalking", false);

        }

    }


}
