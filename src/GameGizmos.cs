/*
 * Empty MonoBehaviour marked to run in edit mode; it has no members and does nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameGizmos : MonoBehaviour
{


}
