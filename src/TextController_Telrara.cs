/*
 * Counts upward on a UI Text at one number per 0.1 s, then hides TextOn for 0.5 s and shows it
 * again for 1 s. Finally it hides TextOn, stops this object's PlaySoundofObject sound, and enables
 * its NextObjectActive component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TextController_Telrara : MonoBehaviour
{
    public int limit;
    public int start;
    public string msg;
    public GameObject TextOn;
    public Text text;
    void Start()
    {
        TextOn.SetActive(true);
        CallToShowText();
    }
    public void CallToShowText()
    {
        StartCoroutine("WaitForText");
    }
    IEnumerator WaitForText()
    {
        // start is changed in place. Example: start 0 and limit 3 show 0, 1, 2, and the end
        // sequence begins after the third wait. If start is already at or past limit, nothing is
        // shown and the end sequence never runs.
        while (start < limit)
        {
            text.text = start.ToString();
            start++;
            yield return new WaitForSeconds(0.1f);
            if (start == limit)
            {
                TextOn.SetActive(false);
                Invoke("LastTextOnOff", 0.5f);
            }
        }
    }
    void LastTextOnOff()
    {
        TextOn.SetActive(true);
        Invoke("CallNextObject", 1f);
    }
    void CallNextObject()
    {
        TextOn.SetActive(false);
        GetComponent<PlaySoundofObject>().StopSound();
        // Both PlaySoundofObject and NextObjectActive must be on this same object.
        GetComponent<NextObjectActive>().enabled = true;
    }
}
