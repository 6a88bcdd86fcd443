/*
 * Checks a picked answer index against ActiveItems.Ans, places the Correct or Wrong marker over
 * the matching position, and hides both half a second later. A correct pick either ends the scene,
 * once ActiveItems has shown lastChecker rounds, or starts the next round through the static
 * ActiveItemRef that ActiveItems sets in its Start.
 */
using UnityEngine;

public class AnswerChecker : MonoBehaviour
{
    [SerializeField]
    GameObject[] Position;
    [SerializeField]
    GameObject Correct;
    [SerializeField]
    GameObject Wrong;
    public SoundName[] Sounds;
    public GameObject SceneEnded;
    public static ActiveItems ActiveItemRef;

    public void CheckAnswer(int val)
    {
        if (val == ActiveItems.Ans)
        {
            Wrong.SetActive(false);
            Correct.SetActive(true);
            // val is 1-based, so val 3 uses Position[2] and Sounds[2].
            Correct.transform.position = Position[val - 1].transform.position;
            ProjectManager.PlaySound(Sounds[val-1],false,0);
            Invoke("OffStatus", 0.5f);
   
            if(ActiveItems.currentobj== ActiveItems.lastChecker)
            {
                SceneEnd();
            }
            else
            {
                ActiveItemRef.ObjectTOActive();
            }
        }
        else
        {
            ProjectManager.PlaySound(SoundName.wrong, false, 0);
            Wrong.SetActive(true);
            Correct.SetActive(false);
            Wrong.transform.position = Position[val - 1].transform.position;
            Invoke("OffStatus", 0.5f);
        }
    }

    void SceneEnd()
    {
        if(SceneEnded!=null)
        {
            SceneEnded.SetActive(true);
        }
    }
    void OffStatus()
    {
        Wrong.SetActive(false);
        Correct.SetActive(false);
    }
}
