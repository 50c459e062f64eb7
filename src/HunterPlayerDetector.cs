/*
 * Trigger on a child of the hunter that starts the hunter firing while a Player-tagged collider is
 * inside, and stops it on exit. Awake looks up the player's CharacterController and the parent
 * Animator and HunterAI.
 */
using UnityEngine;

public class HunterPlayerDetector : MonoBehaviour
{
    private Animator anim;
    private HunterAI _hunterAI;
    private CharacterController _playerCharacterController;

    private void Awake()
    {
        _playerCharacterController = GameObject.FindWithTag("Player").GetComponent<CharacterController>();
        anim = GetComponentInParent<Animator>();
        _hunterAI = GetComponentInParent<HunterAI>();
    }

    void OnTriggerEnter(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            // When the entering collider is the player's CharacterController itself, this trigger
            // ignores it from then on and skips the attack.
            if (Collide.Equals(_playerCharacterController))
            {
                Physics.IgnoreCollision(Collide, GetComponent<Collider>());
                return;
            }

            _hunterAI.AttackPlayer = true;
            anim.SetBool("Fire", true);
        }
    }

    void OnTriggerExit(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            anim.SetBool("Fire", false);
            _hunterAI.AttackPlayer = false;
        }
    }
}
