/*
 * Plain class with no members; nothing in it runs.
 */
using UnityEngine;


public class IconManager
{
}
