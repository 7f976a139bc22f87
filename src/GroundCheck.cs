using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool isGrounded;

    void OnTriggerStay2D(Collider2D collision)
    {
        // Only touching the "Platform" layer counts as grounded; a stay with any other collider
        // clears the flag.
        isGrounded = collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform");
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any collider clears the flag, even if a platform is still touching.
        isGrounded = false;
    }

}
