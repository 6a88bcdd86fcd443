using UnityEngine;

public class CloseEye : MonoBehaviour
{
    public GameObject[] Eyes;
	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < Eyes.Length; i++)
        {
            // Enabling the animators starts the eye animation as soon as this object starts.
            Eyes[i].GetComponent<Animator>().enabled = true;
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
