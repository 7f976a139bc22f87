using UnityEngine;

public class Controls : MonoBehaviour
{
    /// <summary>
    /// Key bindings shared by every scene; other scripts read these statics directly, so rebinding
    /// here changes both walking and the fight menu.
    /// </summary>
    public static KeyCode right = KeyCode.RightArrow;
    public static KeyCode left = KeyCode.LeftArrow;
    public static KeyCode up = KeyCode.UpArrow;
    public static KeyCode down = KeyCode.DownArrow;
    public static KeyCode validate = KeyCode.Return;
    public static KeyCode cancel = KeyCode.Backspace;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    
}
