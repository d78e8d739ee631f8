/*
 * Walks an object through a list of waypoints and pauses startWaitTime seconds at each. Without
 * loop it goes back and forth along the list; with loop it returns to the first point after the
 * last.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public bool loop;
    public float startWaitTime;
    public float speed;
    public Transform[] moveSpots;


    private float waitTime;
    private int spot;
    private bool changeDirection;

    void Start()
    {
        waitTime = startWaitTime;
        spot = 0;
    }


    void Update()
    {
        // spot always stays inside the array, but moveSpots needs at least one entry.
        transform.position = Vector3.MoveTowards(transform.position, moveSpots[spot].position, speed * Time.deltaTime);


        // The wait only counts down once the object is within 0.2 units of the current waypoint.
        if (Vector3.Distance(transform.position, moveSpots[spot].position) < 0.2f)
        {

            if (loop== false)
            {
                if (waitTime <= 0)
                {
                    // Trace with three spots: at spot 2, spot++ gives 3, which flips the
                    // direction, and the block below steps it straight back to 2. The last point
                    // is therefore held for a second wait before the object heads to 1. Going
                    // down, reaching 0 flips the direction back in the same step.
                    if (changeDirection ==false)
                    {
                        spot++;

                        if (spot == moveSpots.Length)
                        {
                            changeDirection = true;
                        }
                       
                    } if (changeDirection==true)
                    {
                        spot--;

                        if (spot==0)
                        {
                            changeDirection = false;
                        }
                       
                    }

                    waitTime = startWaitTime;
                }
                // This also runs right after a reset, so each new wait starts one frame short.
                waitTime -= Time.deltaTime;
            }else if (loop==true)
            {
                if (waitTime <= 0)
                {
                    if (changeDirection == false)
                    {
                        spot++;

                        if (spot == moveSpots.Length)
                        {
                            changeDirection = true;
                        }

                    }
                    // With three spots the loop order is 0, 1, 2, 0, because reaching the length
                    // sends spot to 0 and clears the flag in the same step.
                    if (changeDirection == true)
                    {
                        spot = 0;

                        if (spot == 0)
                        {
                            changeDirection = false;
                        }

                    }

                    waitTime = startWaitTime;
                }
                else
                {
                    waitTime -= Time.deltaTime;
                }
            }
            
        } 
    }
    
}
