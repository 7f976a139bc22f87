using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool isGrounded;

    void OnTriggerStay2D(Collider2D collision)
    {
        // Only touching the "Platform" layer counts as grounded; a stay with any other collider
        // leaves the flag as it is.
        if (collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform")) {
            isGrounded = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Only leaving a platform clears the flag.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Platform")) {
            isGrounded = false;
        }
    }

}
