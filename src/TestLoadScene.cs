/*
 * Loads scene 1 once after 10 seconds; the large negative reset keeps it from repeating.
 */
using UnityEngine;

public class TestLoadScene : MonoBehaviour
{
    private float time;
    void Start()
    {
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time > 10F)
        {
            Application.LoadLevel(1);
            time = -111111F;
        }
    }
}
