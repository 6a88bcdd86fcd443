/*
 * Shows every NextObjects entry and hides every ObjectToDeactive entry in Next, run delayTime
 * seconds after Start when onStart is set.
 */
using UnityEngine;

public class NextObjectActive : MonoBehaviour
{
    public bool onStart = false;
    public float delayTime;
    public GameObject[] NextObjects;
    public GameObject[] ObjectToDeactive;
    
	// Use this for initialization
	void Start ()
    {
        if(onStart)
        {
            // With onStart false, Start schedules nothing, so Next runs only if something else
            // calls it by name.
            Invoke("Next", delayTime);
        }
	}

    void Next()
    {
        if(NextObjects!=null)
        {
            for (int i = 0; i < NextObjects.Length; i++)
            {
                NextObjects[i].SetActive(true);
            }
        }
        if (ObjectToDeactive != null)
        {
            for (int i = 0; i < ObjectToDeactive.Length; i++)
            {
                ObjectToDeactive[i].SetActive(false);
            }
        }
    }
}
