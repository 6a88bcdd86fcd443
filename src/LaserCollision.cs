/*
 * Plays a sound on each 2D trigger hit, then activates one group of objects and deactivates
 * another, either after a set number of hits or after a delay. In AnimDelay mode, each hit raises
 * a static counter shared by every instance. Every hit short of noOfCollision switches on an
 * animator for _delay seconds, and the hit that reaches the count calls NextCall at once.
 * Otherwise the hit optionally enables iTween helpers on the objects to activate and schedules
 * NextCall after _delay.
 */
using UnityEngine;

public class LaserCollision : MonoBehaviour {

    public GameObject[] ObjectToActive;
    public GameObject[] ObjectToDeactive;
    public GameObject AnimatorOnOff;
    public int noOfCollision;
    public float _delay;
    public bool AnimDelay = false;
    public bool isHasItween = false;
    /// <summary>
    /// Shared by all instances and reset only in NextCall. Example with noOfCollision 3: hits one
    /// and two play the animation, and hit three calls NextCall.
    /// </summary>
    static int colNo = 0;
    GameObject hitObject;
    
	// Use this for initialization
	void Start () {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        ProjectManager.PlaySound(SoundName.dragdrop, false, 0);

        if (AnimDelay)
        {
            colNo++;
            if (colNo == noOfCollision)
            {
                NextCall();

            }
            else
            {
                if (AnimatorOnOff)
                {
                    AnimatorOnOff.SetActive(true);
                    hitObject = col.gameObject;
                    // The hitting collider stays disabled until AnimOnOff, so it cannot add
                    // another hit during the animation; hitObject remembers only the latest one.
                    col.GetComponent<BoxCollider2D>().enabled = false;
                    AnimatorOnOff.GetComponent<Animator>().enabled = true;
                    Invoke("AnimOnOff", _delay);
                }
            }
        }
        else {
            // The iTween helpers are enabled right away, before the delayed NextCall, so those
            // objects start tweening during the delay.
            if (isHasItween)
            {
                if (ObjectToActive != null)
                {
                    for (int i = 0; i < ObjectToActive.Length; i++)
                    {
                        ObjectToActive[i].SetActive(true);
                        if (ObjectToActive[i].GetComponent<iTweenScaleHelper>())
                        {
                            ObjectToActive[i].GetComponent<iTweenScaleHelper>().enabled = true;
                        }
                        if (ObjectToActive[i].GetComponent<iTweenMoveHelper>())
                        {
                            ObjectToActive[i].GetComponent<iTweenMoveHelper>().enabled = true;
                        }
                    }
                }
            }
            // NextCall runs _delay seconds later and sets ObjectToActive active again, which
            // leaves them as they are.
            Invoke("NextCall", _delay);
        }
    }

    void AnimOnOff()
    {
        // Undoes the two changes made on a counted hit: the stored collider can trigger again, and
        // the animator stops.
        hitObject.GetComponent<BoxCollider2D>().enabled = true;
        AnimatorOnOff.GetComponent<Animator>().enabled = false;
    }

	void NextCall()
	{
        colNo = 0;
        // Clears the check flag on the shared Drag_Telrara.Dragref instance whenever a collision
        // sequence completes.
        Drag_Telrara.Dragref.check = false;
		if(ObjectToActive != null)
		{
			for(int i = 0; i < ObjectToActive.Length; i++)
			{
				ObjectToActive[i].SetActive(true);
			}
		}
		
		if(ObjectToDeactive != null)
		{
			for(int i = 0; i < ObjectToDeactive.Length; i++)
			{
				ObjectToDeactive[i].SetActive(false);
			}
		}
	}
	
}
