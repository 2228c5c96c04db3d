/*
 * Keeps this object at a fixed offset from a target transform every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Vector3 myPos;
    public Transform myPlay;

    void Update()
    {
        transform.position = myPlay.position + myPos;    
    }
}
