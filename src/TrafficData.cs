/*
 * Plain per-vehicle traffic state with no behaviour of its own: current z, speeds, lane, per-lane
 * obstacle collision times, turn flags and distances.
 */
using UnityEngine; 

public class TrafficData : MonoBehaviour
{
    

    public float CurrentZ;    
    public int Speed;
    public int StartSpeed;
    public float Line0ObstacleCollisionTime;
    public float Line1ObstacleCollisionTime;
    public float Line2ObstacleCollisionTime;
    public float Line3ObstacleCollisionTime;
    public int Line;
    public bool BoolRealObstacle;
    public bool TurnWait;
    public float Distance;
    public float TurnLineFODist;
    public float TurnLineRODist;
}
