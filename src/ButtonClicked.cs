/*
 * Turns a touch that begins on this object's BoxCollider2D into a SendMessage call on a target,
 * after a button sound and hiding an optional indicator.
 */
using UnityEngine;

public class ButtonClicked : MonoBehaviour
{
    public GameObject TragetObject;
    public string SendMessageToTraget;
    public int IntParameter = -1;
    public string StringParameter = "None";
    public GameObject IndicatorOff;
    public static GameObject ind;


    // Use this for initialization
    void Start()
    {
        // Each instance overwrites the static ind, so the last one to start wins.
        ind = IndicatorOff;

    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
        {
            if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
            {
                ProjectManager.PlaySound(SoundName.btnpress, false, 0);
                if (IndicatorOff != null)
                {
                    IndicatorOff.SetActive(false);
                }

                if (TragetObject != null)
                {
                    // Sentinels pick the argument: an IntParameter other than -1 first, then a
                    // StringParameter other than "None", else no argument; so -1 itself can never
                    // be sent.
                    if (IntParameter != -1)
                    {
                        TragetObject.SendMessage(SendMessageToTraget, IntParameter);
                    }

                    else if (StringParameter != "None")
                    {
                        TragetObject.SendMessage(SendMessageToTraget, StringParameter);
                    }

                    else
                    {
                        TragetObject.SendMessage(SendMessageToTraget);
                    }

                }
            }
        }

    }
}
