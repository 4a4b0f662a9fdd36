/*
 * A component with no fields or methods; adding it to a GameObject has no effect.
 */
using UnityEngine;

public class BossfightController : MonoBehaviour
{
}
