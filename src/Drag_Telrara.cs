/*
 * Lets the player drag this object with a touch that begins on its collider, then snaps it back to
 * where the drag started when the touch ends. The public check flag marks a drag in progress;
 * EyeBallController reads it and CheckupCollision clears it through the static Dragref. An
 * optional sprite swap, indicator and ClickOnOff object change along with the drag.
 */
using UnityEngine;

public class Drag_Telrara : MonoBehaviour
{
    Vector3 initialPosition;
    Vector2 offset;
    public float moveAway;
    public bool check = false;
    public GameObject ClickOnOff;
    public GameObject indicator;
    public Sprite[] spriteToChange;

    public static Drag_Telrara Dragref;

    // Use this for initialization
    void Start()
    {
        // The last Drag_Telrara to start becomes the shared reference used by other scripts.
        Dragref = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
        {
            if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
            {
                ProjectManager.PlaySound(SoundName.btnpress, false, 0f);
                GetComponent<SpriteRenderer>().enabled = true;
                // The offset keeps the grab point under the finger and lifts the object by
                // moveAway; an object at (2,1), touch at (1,1) and moveAway 0.5 give offset
                // (1,0.5).
                offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x,this.gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);
                check = true;
                initialPosition = transform.position;
                if (indicator != null)
                {
                    indicator.SetActive(false);
                }

                if (spriteToChange.Length != 0)
                {
                    // spriteToChange holds the idle sprite at 0 and the held sprite at 1.
                    GetComponent<SpriteRenderer>().sprite = spriteToChange[1];
                }

                if (ClickOnOff!=null)
                {
                    ClickOnOff.SetActive(true);
                }

            }
        }
        if (check)
        {
            transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
        }

        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            check = false;
            transform.position = initialPosition;
            if (spriteToChange.Length != 0)
            {
                GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
            }

            if (ClickOnOff != null)
            {
                if(ClickOnOff.GetComponent<SoundPlay>())
                {
                    ClickOnOff.SendMessage("StopSound");
                }

                ClickOnOff.SetActive(false);
            }
        }
    }
}
