/*
 * Polls the attached ParticleSystem, children included, every half second after each enable; once
 * nothing is alive it deactivates the object when OnlyDeactivate is set, otherwise destroys it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }
	
    IEnumerator CheckIfAlive ()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            if(!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if(OnlyDeactivate)
                    this.gameObject.SetActive(false);
                else
                    GameObject.Destroy(this.gameObject);
                break;
            }
        }
    }
}
