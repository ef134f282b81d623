using UnityEngine;

public class ManFall : MonoBehaviour {
    Transform thisTransform;

	// Use this for initialization
	void Awake () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Needs a trigger collider and a Rigidbody on one side, otherwise this never fires.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        print("Fall over" + other.name);
    }

}
