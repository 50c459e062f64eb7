/*
 * Empty MonoBehaviour component that adds no fields, state or behaviour.
 */
using UnityEngine;

public class HumanBehaviour : MonoBehaviour
{
}
