/*
 * Blinks the object's SpriteRenderer, or its UI Image if there is no renderer, using a coroutine
 * started on each enable. When OnOffOnClick is set, the coroutine is skipped and
 * OnClickSpriteOnOff toggles the renderer instead. With onOffRandomly, the off time is drawn again
 * on each enable.
 */
using UnityEngine;
using System.Collections;

public class SpriteOnOff : MonoBehaviour
{
	public bool onOffRandomly = false;
    public bool OnOffOnClick = false;

	[Range(0f, 5f)]
	public float onOffAfterTime = 1f;

	public float minRange = .2f, maxRange = .8f;

	void OnEnable()
	{
		if(onOffRandomly)
		{
			// Float Random.Range includes both ends, so the defaults give 0.2 to 0.8 seconds. The
			// drawn value replaces the inspector value.
			onOffAfterTime = Random.Range(minRange,maxRange);
		}

        // Unity stops this coroutine when the object is deactivated, and the next OnEnable starts
        // a new one.
        if(OnOffOnClick != true)
		    StartCoroutine(ChangeSprite());
	}
	//+-----------------------------------------------------------------------------------+
	//+---------------------------  Sprite Change Enumerator  ----------------------------+
	//+-----------------------------------------------------------------------------------+
	public IEnumerator ChangeSprite()
	{
		// A hidden renderer is shown and then waits 0.3 s. A shown one is hidden and waits
		// onOffAfterTime, then another 0.3 s. With onOffAfterTime 1, it stays off 1.3 s and on 0.3
		// s.
		while (true)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				if (!gameObject.GetComponent<SpriteRenderer>().enabled)
					gameObject.GetComponent<SpriteRenderer>().enabled = true;
				else
				{
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
					yield return new WaitForSeconds(onOffAfterTime);
				}
			}
			else
			{
				// Without a SpriteRenderer, an Image is required; if GetComponent returns null,
				// this line throws.
				if (!gameObject.GetComponent<UnityEngine.UI.Image>().enabled)
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
				else
				{
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					yield return new WaitForSeconds(onOffAfterTime);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
    /// <summary>
    /// Only a SpriteRenderer is toggled here; an object with just an Image is left unchanged.
    /// </summary>
    public void OnClickSpriteOnOff()
    {
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}
