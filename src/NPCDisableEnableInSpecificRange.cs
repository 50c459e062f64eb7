/*
 * A trigger zone that wakes NPCs and jet skis as they enter it and puts them back to sleep as they
 * leave. On enter, it turns on their controllers, animators and physics. On exit, it turns the
 * same ones off, except the legacy Animation component, which is only switched off on enter. Each
 * branch checks with GetComponent whether the component exists, so objects without it are skipped.
 */
using UnityEngine;

public class NPCDisableEnableInSpecificRange : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider collide){

		// The legacy Animation component is disabled so that it does not run alongside the
		// Animator that is enabled below.
		if(collide.gameObject.GetComponent<Animation>()) {

			collide.gameObject.GetComponent<Animation>().enabled = false;

		}

		if(collide.gameObject.GetComponent<NPCDestroyController>()){

			collide.gameObject.GetComponent<NPCDestroyController>().enabled = true;

		}

		// A non-kinematic body is moved by physics inside the zone; OnTriggerExit sets it
		// kinematic again. The print logs the name of every object with a Rigidbody, not only jet
		// skis.
		if(collide.gameObject.GetComponent<Rigidbody>())
		{
			print ("JetSki=" + collide.name);
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;

		}

		if(collide.gameObject.GetComponent<Animator>()){
		

			collide.gameObject.GetComponent<Animator>().enabled = true;
		}


			// Only the first of HumanBehaviour, StartSwimming and AnimalBehaviour that is found
			// gets enabled. An object that has both a HumanBehaviour and a StartSwimming only has
			// the HumanBehaviour turned on. OnTriggerExit follows the same order.
			if(collide.gameObject.GetComponent<HumanBehaviour>()){

				collide.gameObject.GetComponent<HumanBehaviour>().enabled = true;
		} else{
				if(collide.gameObject.GetComponent<StartSwimming>()){

					collide.gameObject.GetComponent<StartSwimming>().enabled = true;
				}else{

				if(collide.gameObject.GetComponent<AnimalBehaviour>())
				{
					collide.gameObject.GetComponent<AnimalBehaviour>().enabled = true;
				}
			}
			
		}

			if(collide.gameObject.GetComponent<Jet_Ski_Move>()){

				collide.gameObject.GetComponent<Jet_Ski_Move>().enabled = true;
			}

			// The path-change front colliders use the same first-match order: human, then animal,
			// then swim.
			if(collide.gameObject.GetComponent<HumanBehaviourChangePathFrontColliderTrigger>()){
				collide.gameObject.GetComponent<HumanBehaviourChangePathFrontColliderTrigger>().enabled = true;
			} else {
				if(collide.gameObject.GetComponent<AnimalBehaviourFrontCollider>()){
					collide.gameObject.GetComponent<AnimalBehaviourFrontCollider>().enabled = true;
				} else {
					if(collide.gameObject.GetComponent<SwimChangePathTriggerCollider>()){
						collide.gameObject.GetComponent<SwimChangePathTriggerCollider>().enabled = true;
					}
				}
			}
	}



	/// <summary>
	/// Mirrors OnTriggerEnter so that objects outside the zone keep no scripts or physics running.
	/// </summary>
	void OnTriggerExit(Collider collide)
	{
		if(collide.gameObject.GetComponent<NPCDestroyController>()){
			
			collide.gameObject.GetComponent<NPCDestroyController>().enabled = false;

		}

		if(collide.gameObject.GetComponent<Rigidbody>())
		{
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;

		}


		if(collide.gameObject.GetComponent<Animator>()){
		
		
			collide.gameObject.GetComponent<Animator>().enabled = false;
		}

		if(collide.gameObject.GetComponent<HumanBehaviour>()){

			collide.gameObject.GetComponent<HumanBehaviour>().enabled = false;
		} else{
			if(collide.gameObject.GetComponent<StartSwimming>()){
			
				collide.gameObject.GetComponent<StartSwimming>().enabled = false;
			}else{
			
				if(collide.gameObject.GetComponent<AnimalBehaviour>())
				{
					collide.gameObject.GetComponent<AnimalBehaviour>().enabled = false;
				}
			}

		}

		if(collide.gameObject.GetComponent<Jet_Ski_Move>()){

			collide.gameObject.GetComponent<Jet_Ski_Move>().enabled = false;
		}

		if(collide.gameObject.GetComponent<HumanBehaviourChangePathFrontColliderTrigger>()){
			collide.gameObject.GetComponent<HumanBehaviourChangePathFrontColliderTrigger>().enabled = false;
		} else {
			if(collide.gameObject.GetComponent<AnimalBehaviourFrontCollider>()){
				collide.gameObject.GetComponent<AnimalBehaviourFrontCollider>().enabled = false;
			} else {
				if(collide.gameObject.GetComponent<SwimChangePathTriggerCollider>()){
					collide.gameObject.GetComponent<SwimChangePathTriggerCollider>().enabled = false;
				}
			}
		}
	}
}
