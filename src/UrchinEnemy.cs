using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Visits moveLocations in list order and wraps from the last back to the first. moveSpeed is
/// applied per frame, not scaled by Time.deltaTime, so 0.05 is 3 units per second at 60 fps.
/// </summary>
public class UrchinEnemy : MonoBehaviour
{
    //List of locations that the enemy will move back and forth between (will move towards the first location and once it is close enough will move towards the last)
    public List<GameObject> moveLocations = new List<GameObject>();

    //Store the next target
    private GameObject target;


    //Urchin speed
    float moveSpeed = 0.05f;

    //distance from target we want urchin to stop at
    float minDistanceToTarget = 1f;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        //Check if we have at least 2 move locations, a to and from
        if (moveLocations.Count < 2)
        {
            Debug.Log("need at least 2 move locations you fool!!!!!!");
        }

        //check if we have a target set, if not save the first move location as target
        if (!target)
        {
            // The list needs at least one entry here, since the count check above only logs.
            target = moveLocations[0];
        }

        
    }

    // Update is called once per frame
    void Update()
    {
        //If our target is close enough
        if (IsTargetClose(target))
        {
            //Figure out what next target should be, typing in ways to move forward and possibleley back down the list depending on where we are in the list
            switchTarget();
        }
        else
        {
            //Since our target is not close enough yet just hold off on what ever we are watching and continue to move towards target
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, moveSpeed);
        }
    }

    //Check if a given target location is close enough to the urchins current position so we can change overate the next location
    bool IsTargetClose(GameObject target)
    {
        //calculate the distance between the urchin and our target
        float distance = Vector3.Distance(transform.position, target.transform.position);

        //if the distance is below our threshold (to close) then return true otherwise return false
        if (distance < minDistanceToTarget)
        {
            // The test is strictly less than, so a distance of exactly 1 still counts as far.
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// This runs on a frame with no movement. IndexOf finds the first match, so a waypoint listed
    /// twice always advances from its first slot. With one entry, the target stays at index 0.
    /// </summary>
    void switchTarget()
    {
        //get the index of the current target we are focused on
        int currentTargetIndex = moveLocations.IndexOf(target);

        //if we are not at the end of the list
        if (currentTargetIndex != moveLocations.Count - 1)
        {
            //Set our target to the next object in the list (current target plus one)
            target = moveLocations[currentTargetIndex + 1];
        }
        else
        {
            //since we are on the last target in the list set us back to the first target
            target = moveLocations[0];
        }
    }
   
}
