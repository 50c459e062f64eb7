/*
 * A trigger on a child object points its parent Competitor at any Enemy- or Animal-tagged object
 * that enters it.
 */
using UnityEngine;

public class ChangeTarget : MonoBehaviour
{    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("Animal"))
        {
            gameObject.transform.parent.GetComponent<Competitor>().ChangeTarget(other.transform);
        }
    }
}
