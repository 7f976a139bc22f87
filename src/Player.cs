/*
 * Declares an empty player component with no fields or behaviour.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

}
