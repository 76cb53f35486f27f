/*
 * A collectible: when the object named MainSphere enters its trigger, it places a pooled particle
 * effect at its own position, increments the eaten-goal count, grows the sheep found in Awake and
 * destroys itself.
 */
using UnityEngine;

public class goal : MonoBehaviour {

    private GameObject goalTakenParticules;

    public SheepBehavior sheepBehavior;

    void Awake()
    {
        sheepBehavior = (SheepBehavior)GameObject.Find ("MainSphere").GetComponent (typeof(SheepBehavior));
    }

    void OnTriggerEnter (Collider other) {
		
		if(other.collider.name.Equals("MainSphere"))
        {
            goalTakenParticules = ObjectPool.instance.GetObjectForType("GoalTakenParticle", false);
            goalTakenParticules.transform.position = this.gameObject.transform.position;
            UICommon.incrementEatenGoal();
            sheepBehavior.makeSheepBigger();
            Destroy(gameObject);
        }
 	}
}
