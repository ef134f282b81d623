using UnityEngine;

public class RandomProp : MonoBehaviour {

    public GameObject[] props;

    public GameObject choosen;


	// Use this for initialization
	void Start () {
        //Disable all props
        for (int i = 0; i < props.Length; i++)
        {
            // Every prop is hidden first so only the chosen one stays visible; an empty array
            // throws on the pick.
            props[i].SetActive(false);
        }


        //Select a prop randomly
        choosen = props[Random.Range(0, props.Length)];


        //set it to be enable
        choosen.SetActive(true);
	
	}
	
	
}
