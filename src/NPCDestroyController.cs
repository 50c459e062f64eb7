/*
 * Destroys its GameObject 2.5 seconds after ParentNull is set to true, counting down by frame time
 * in Update.
 */
using UnityEngine;

public class NPCDestroyController : MonoBehaviour
{
    [ShowOnly]public bool ParentNull;
    private float timer;
    [ShowOnly] public bool isGrabbed;

    void Awake()
    {
        isGrabbed = false;
        ParentNull = false;
        timer = 2.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (ParentNull)
        {
            timer -= Time.deltaTime;
            // Clearing ParentNull pauses the countdown without resetting timer.
            if (timer < 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
