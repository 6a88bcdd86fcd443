/*
 * Enables every child collider under ParentObject at start; each child entering this trigger gets
 * its scale helper on and its collider off, and NextObjectActive is enabled once every child's
 * helper is found enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeTreatmentCollision : MonoBehaviour
{
    public GameObject ParentObject;
    bool check;

	// Use this for initialization
	void Start ()
    {
       
        for (int i = 0; i < ParentObject.transform.childCount; i++)
        {
            ParentObject.transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = true;
        }
	}

	 IEnumerator OnTriggerEnter2D(Collider2D col)
    {
       col.GetComponent<iTweenScaleHelper>().enabled = true;
       col.GetComponent<BoxCollider2D>().enabled = false;
        for (int i = 0; i < ParentObject.transform.childCount; i++)
        {
            if(ParentObject.transform.GetChild(i).GetComponent<iTweenScaleHelper>().enabled==false)
            {
                check = false;
                break;
            }
            // Each enabled child adds a one-second wait, so with 3 children the check ends about 3
            // seconds later.
            yield return new WaitForSeconds(1);
            check = true;

        }

        if(check)
        {
            this.GetComponent<NextObjectActive>().enabled = true;
        }


    }
}
