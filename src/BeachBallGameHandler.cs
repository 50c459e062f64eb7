/*
 * Swaps a flying beach ball for a held copy on catch and back on release; the free ball's tag is
 * cleared while held so the catch trigger fires once per throw.
 */
using UnityEngine;

public class BeachBallGameHandler : MonoBehaviour {
    public GameObject BeachBallInHand;
    public GameObject BeachBallToPlayWith;
    Animator anim;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        BeachBallInHand.SetActive(false);
    }
    void OnTriggerEnter(Collider collisionObject)
    {
        if (collisionObject.CompareTag("Beach_Ball"))
        {
            BeachBallToPlayWith.gameObject.tag = "Untagged";
            EnableBeachBallInHand();
            anim.SetBool("CatchThrow", true);
        }
    }
    public void EnableBeachBallInHand()
    {
        BeachBallInHand.SetActive(true);
        BeachBallToPlayWith.GetComponent<BeachBall>().movement = false;
        BeachBallToPlayWith.SetActive(false);
    }
    public void DisableBeachBallInHand()
    {
        BeachBallInHand.SetActive(false);
        BeachBallToPlayWith.transform.position = BeachBallInHand.transform.position;
        BeachBallToPlayWith.SetActive(true);
        BeachBallToPlayWith.GetComponent<BeachBall>().movement = true;
        BeachBallToPlayWith.GetComponent<BeachBall>().AssignPoint();
        // Restoring the tag 0.1 s later, when the ball may be up to 2.5 units toward its new
        // target, lets this trigger catch it again.
        Invoke("AssignTag",0.1f);
    }
    void AssignTag()
    {
        BeachBallToPlayWith.gameObject.tag = "Beach_Ball";
    }
}
