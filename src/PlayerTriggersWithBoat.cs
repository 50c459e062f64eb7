/*
 * Breaks this object when the player or a competitor runs into it: the object is removed and a
 * debris prefab is spawned at the collider's position for two seconds.
 */
using UnityEngine;

public class PlayerTriggersWithBoat : MonoBehaviour {

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player") || collide.gameObject.CompareTag("competitor"))
        {
            // Destroy only takes effect at the end of the frame, so the debris below is still
            // spawned.
            Destroy(this.gameObject);
            GameObject debris = (GameObject)Instantiate(Resources.Load("Props/wood_animation_for_boat_ 1"), collide.transform.position, Quaternion.identity);
            // The debris is made non-kinematic so that physics moves it; it is destroyed after 2
            // seconds.
            debris.GetComponent<Rigidbody>().isKinematic = false;
            Destroy(debris, 2f);
        }
    }
}
