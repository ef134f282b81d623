using UnityEngine;

public class RayCastAnim : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The ray points straight down; the hit result is currently not used.
        RaycastHit rayCastHit;

        //send a test ray 
        Ray ray = new Ray(transform.position, -Vector3.up);


        //get the direction through transform and send it like a beam, a Raycast colider represents a beam
        Vector3 forward = transform.TransformDirection(Vector3.left) * 10;

        // This draws ten units along the local left axis, not along the downward ray that is cast.
        Debug.DrawRay(transform.position, forward, Color.green);

        //if the ray touches
        if (Physics.Raycast(ray, out rayCastHit))
        {
        }

    }
}
