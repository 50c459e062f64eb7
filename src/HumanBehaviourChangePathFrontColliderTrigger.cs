/*
 * Lets the player's character controller pass through the human's front trigger collider by
 * turning off collisions between them once the player enters.
 */
using UnityEngine;

public class HumanBehaviourChangePathFrontColliderTrigger : MonoBehaviour {
    HumanBehaviour _humanBehaviour;
    CharacterController _playerCharacterController;

    public HumanBehaviourChangePathFrontColliderTrigger()
    {
    }
    void Awake () {
        _humanBehaviour = GetComponentInParent<HumanBehaviour> ();
    }

    // Use this for initialization
    void Start () {
        _playerCharacterController = GameObject.FindWithTag ("Player").GetComponent<CharacterController>();
    }

    void OnTriggerEnter (Collider Collide) {
        // Both tag and identity must match the player's controller cached in Start.
        if (Collide.CompareTag ("Player") && Collide.Equals(_playerCharacterController))
        {
            Physics.IgnoreCollision(Collide, GetComponent<Collider>());
            return;
        }
    }
}
