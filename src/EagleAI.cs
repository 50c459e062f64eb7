/*
 * When the player enters the trigger, the bird flight starts: the sound state changes, each
 * animator gets Fly, and the object drifts forward and up until destroyed 5 seconds later.
 */
using UnityEngine;

public class EagleAI : MonoBehaviour
{
    public Animator[] birdsAnimators;
    bool fly;
    float speed = 0.1f;
    void Update () 
    {
        if (fly)
        {
            // Steps are per frame, not per second: 0.2 forward and 0.01 up.
            transform.position += transform.forward * speed*2;
            transform.position += transform.up * speed * 0.1f;
        }
    }
    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Player"))
        {
            fly = true;
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BIRDFLEW);
            foreach (Animator item in birdsAnimators)
            {
                item.SetTrigger("Fly");
            }
            Destroy(gameObject, 5);
            GetComponent<Collider>().enabled = false;
        }
    }
}
