/*
 * Lets the player's character controller pass through the animal's front collider by turning off
 * collisions between the two once the player enters this trigger.
 */
using UnityEngine;

public class AnimalBehaviourFrontCollider : MonoBehaviour {
    AnimalBehaviour _animalBehaviour;
    CharacterController _playerCharacterController;

    public AnimalBehaviourFrontCollider () {
    }
    // Use this for initialization
    void Start () {
        _playerCharacterController = GameObject.FindWithTag ("Player").GetComponent<CharacterController>();
        _animalBehaviour = GetComponentInParent<AnimalBehaviour>();
    }

    // Update is called once per frame
    void Update () {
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
