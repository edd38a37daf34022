/*
 * Declares an empty behaviour with no fields or methods, so it does nothing on any frame.
 */
using UnityEngine;

public class GameplayController : MonoBehaviour
{
}
