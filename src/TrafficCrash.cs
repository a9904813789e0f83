/*
 * Handles collisions for three kinds of car. A Roadhog-tagged car hit by a physics car becomes a
 * trigger for one second. A TrafficCar-tagged car sets Crash on any non-road contact, and also
 * UserCrash when the other car is a non-rival physics car. The user's car reports side hits to the
 * first car controller and shows sparks at the contact point; on separation it clears the sparks,
 * planned turns and turn blocks.
 */
using UnityEngine;

public class TrafficCrash : MonoBehaviour {

    public bool Crash;
    public bool UserCrash;
    private GameObject SparksPrefab;
    private float RHCrashTime;
    private bool UserCar;
    Collider obj_collider;
    private GameObject ActiveSparks;

	void Start () 
    {
	    // With no collider on the root and no Rival in the name, the object is the user's car, and
	    // it uses its bottom child collider.
	    if (collider==null)
        {
            if (!name.Contains("Rival"))
            {
                UserCar = true;
                obj_collider = transform.FindChild("Collider").FindChild("Collider_Bottom").collider;           
            }
        }
        else
        {
            obj_collider = collider;
        }
        SparksPrefab = (GameObject)Resources.Load("SparksParticleSystem", typeof(GameObject));
	}

    void OnCollisionEnter(Collision _col)
    {
        if (gameObject.tag == "Roadhog" && _col.collider.gameObject.tag == "UnityPhysicsCar")
        {
            collider.isTrigger = true;
            RHCrashTime = 1F;    
        }
        if (tag == "TrafficCar" && _col.gameObject.tag!="Road")
        {
            Crash = true;
            if (_col.collider.gameObject.tag == "UnityPhysicsCar" && !_col.collider.transform.root.name.Contains("Rival"))
            {
                UserCrash = true;
            }
        }

        if (UserCar && _col.collider.gameObject.tag == "UnityPhysicsCar")
        {
            Vector3 pcar_pos = _col.collider.transform.parent.position;
            Vector3 this_pos = transform.position;

            // The signed x offset tells which side the other car hit from.
            RaceController.CarControllers[0].SideCollision(this_pos.x - pcar_pos.x);

            // Only one spark effect is kept; the previous one is removed first.
            Destroy(ActiveSparks);
            Transform sparks = ((GameObject)Instantiate(SparksPrefab, _col.contacts[0].point, Quaternion.identity)).transform;
            sparks.transform.parent = transform;
            ActiveSparks = sparks.gameObject;
        }
    }

    void OnCollisionExit(Collision _col)
    {
        if (UserCar && _col.collider.gameObject.tag == "UnityPhysicsCar")
        {
            Destroy(ActiveSparks);
            int _planned = RaceController.CarControllers[0].PlannedTurnIndex;
            if (_planned != -1) RaceController.CarControllers[_planned].CurrentController.CancelPlannedTurn();
            RaceController.CarControllers[0].PlannedTurnIndex = -1;
            RaceController.CarControllers[0].CurrentController.BlockedTurn = 0;
            RaceController.CarControllers[1].CurrentController.BlockedTurn = 0;
        }
    }
	void Update () 
    {
        // Once the one-second roadhog window ends, restores gravity and solid collisions.
        if (RHCrashTime > 0F)
        {
            RHCrashTime -= Time.deltaTime;
            if (RHCrashTime <= 0F)
            {
                rigidbody.useGravity = true;
                collider.isTrigger = false;
            }
        }
	}    
}
