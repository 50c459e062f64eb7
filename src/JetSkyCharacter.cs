/*
 * Keeps a random index into the shared RunningPoints array. It picks a new index on Water contact,
 * and after Land has been touched it also picks one whenever the object is within 2 units of that
 * point. It sets the Swim flag on water but does not move the object itself.
 */
using UnityEngine;


public class JetSkyCharacter : MonoBehaviour
{
    public Animator Anim;
    bool MovementActive;
    Refrences Data;
    int RandomNumber;

    // Use this for initialization
    void Start()
    {
        MovementActive = false;
        Data = FindObjectOfType<Refrences>();
        GenerateRandomNumber();
    }

    void LateUpdate()
    {
        if (MovementActive && Vector3.Distance(transform.position, Data.RunningPoints[RandomNumber].transform.position) < 2)
        {
            GenerateRandomNumber();
        }
    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Water"))
        {
            Anim.SetBool("Swim", true);
            GenerateRandomNumber();
        }
        if (collide.gameObject.CompareTag("Land"))
        {
            MovementActive = true;
        }

    }
    public void GenerateRandomNumber()
    {
        RandomNumber = Random.Range(0, Data.RunningPoints.Length);
    }
}
