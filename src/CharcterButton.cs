/*
 * Toggles a static flag between 0 and 1 on each ClickedButton message and shows only buttons[val],
 * hiding the rest.
 */
using UnityEngine;

public class CharcterButton : MonoBehaviour
{
    
    static int val = 0;
    public GameObject[] buttons;

	void ClickedButton ()
    {
	    if(val==0)
        {
            val = 1;
        }
        else
        {
            val = 0;
        }

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(false);
        }

        buttons[val].SetActive(true);
    }
	

}
