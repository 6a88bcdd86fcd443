/*
 * Reacts to 2D trigger entries with a drop sound and, when enough have happened, turns one set of
 * objects on and another off and ends the current drag by clearing Drag_Telrara.Dragref.check. In
 * conditional mode the static colNo counts entries across every instance, can switch on the
 * AnimatorOnOff animation for delayAnim seconds, and advances only when the count equals
 * noOfCollision.
 */
using UnityEngine;

public class CheckupCollision : MonoBehaviour
{
    public GameObject[] ObjectToActive;
    public GameObject[] ObjectToDeactive;
    public bool conditional = false;
    public int noOfCollision=0;
    static int colNo=0;
    public GameObject AnimatorOnOff;
    public float delayAnim;
    public bool tissue=false;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	 void OnTriggerEnter2D(Collider2D col)
    {       
        ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);
        if (conditional)
        {
            colNo += 1;
            if (AnimatorOnOff)
            {
                AnimatorOnOff.SetActive(true);
                if(tissue)
                {
                    // With tissue set, ObjectToDeactive needs at least two entries, since index 1
                    // is hidden here.
                    ObjectToDeactive[1].SetActive(false);
                }
                AnimatorOnOff.GetComponent<Animator>().enabled = true;
                Invoke("AnimOnOff", delayAnim);
                
            }

            if (colNo == noOfCollision)
            {
                print(colNo);
                NextCall();
            }
        }
        else
        {
            NextCall();
             
        }
    }

    void AnimOnOff()
    {
        AnimatorOnOff.GetComponent<Animator>().enabled = false;
    }

    void NextCall()
    {
        // Resetting the shared counter lets the next conditional step count from zero.
        colNo = 0;
        Drag_Telrara.Dragref.check = false;

        if (ObjectToActive != null)
        {
            for (int i = 0; i < ObjectToActive.Length; i++)
            {
                ObjectToActive[i].SetActive(true);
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
