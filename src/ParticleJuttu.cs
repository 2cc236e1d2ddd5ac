/*
 * Logs one message for each collision event each time this object's particle system hits another
 * object. Start must run first so that ps and the reused collisionEvents list exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleJuttu: MonoBehaviour {

    public ParticleSystem ps;
    public List<ParticleCollisionEvent> collisionEvents;

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    void OnParticleCollision(GameObject other)
    {
        int numCollisionEvents = ps.GetCollisionEvents(other, collisionEvents);


        int i = 0;
        while (i < numCollisionEvents)
        {
            Debug.Log("öyöy");
            i++;

        }
    }

}
