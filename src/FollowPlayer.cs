using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The -10 on z keeps the camera in front of the 2D scene while it tracks the player's x
        // and y.
        transform.position = player.transform.position + new Vector3(0,0,-10);
    }

}
