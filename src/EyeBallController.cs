/*
 * Follows the mouse inside a clamped box while Drag_Telrara.Dragref is dragging, and returns to
 * its start position otherwise.
 */
using UnityEngine;

public class EyeBallController : MonoBehaviour
{
    Vector3 initialPosition;
    public float xmin, xmax, ymax, ymin;
    bool check = false;


    // Use this for initialization
    void Start()
    {
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Drag_Telrara.Dragref.check)
        {
            Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);


            // For example, a mouse at x 5 with xmax 3 gives x 3.
            transform.position = new Vector2(Mathf.Clamp(mouse.x, xmin, xmax), Mathf.Clamp(mouse.y, ymin, ymax));
        }
        else if (!Drag_Telrara.Dragref.check)
        {
            {
                transform.position = initialPosition;
            }
        }
    }
}
