/*
 * Picks one random object to show each round, stores its 1-based index in static Ans for
 * AnswerChecker, and counts rounds in currentobj.
 */
using UnityEngine;

public class ActiveItems : MonoBehaviour
{
    [SerializeField]
    GameObject[] ObjectToActive;
    public static int Ans;
    public static int lastChecker;
    public int EndAfter = 0;
    public static int currentobj = 0;

	// Use this for initialization
	void Start ()
    {
        AnswerChecker.ActiveItemRef = this;
        Ans = 0;
        currentobj = 0;
        ObjectTOActive();
        lastChecker = EndAfter;
	}

    public void ObjectTOActive()
    {
        for (int i = 0; i < ObjectToActive.Length; i++)
        {
            ObjectToActive[i].SetActive(false);
        }
        // Integer Random.Range excludes the top, so 4 objects give Ans from 1 to 4.
        Ans = Random.Range(1, ObjectToActive.Length + 1);
        ObjectToActive[Ans - 1].SetActive(true);
        currentobj += 1;
       
    }
}
