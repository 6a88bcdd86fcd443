/*
 * Registers itself as ProjectManager.ChangeLips and sets the lipExpression sprite from lips,
 * indexed by the LipAnim value, either at once or after a delay through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LipsChanger : MonoBehaviour
{
    public GameObject lipExpression;
    public Sprite[] lips;

    // Use this for initialization
    void Start ()
    {
        ProjectManager.ChangeLips = this;
	}
	
	 public IEnumerator Expression(LipAnim lipAnim, float animtime)
     {
        yield return new WaitForSeconds(animtime);
        // lips must be ordered to match LipAnim's numeric values.
        lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
     }

    public void ChangeExpression(LipAnim lipAnim, float animtime)
    {
        StartCoroutine(Expression(lipAnim, animtime));
    }

    public void ChangeLipAnim(LipAnim lipAnim)
    {
        lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
    }
}
