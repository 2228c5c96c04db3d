/*
 * Keeps the menu plane climbing and leapfrogs the cloud groups: leaving a wall named TOP lifts the
 * first group and the wall's parent, then flips the list order.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuPlane : MonoBehaviour
{
    public List<GameObject> topAndBottomcloudGroups;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(transform.up * 2f * Time.deltaTime);
    }

    void OnTriggerExit2D(Collider2D otherObject)
    {

        if (otherObject.tag == "Wall")
        {
            Vector3 newPos = Vector3.zero;

            if (otherObject.name.Contains("TOP"))
            {
                Transform bottomGroup = topAndBottomcloudGroups[0].transform;
                bottomGroup.localPosition += new Vector3(0, 30, 0);
                newPos = new Vector3(0, 15, 0);
                // With two groups, reversing puts the other one first, so successive exits
                // alternate which group is lifted.
                topAndBottomcloudGroups.Reverse();

            }

            // For walls without TOP in their name, newPos stays zero and the parent does not move.
            otherObject.transform.parent.localPosition += newPos;

        }

    }
}
