/*
 * Picks a hidden answer at start, then checks each object entering the trigger by parsing its name
 * as an integer. The entering object's sprite is hidden and ActiveObj is shown. A match shows
 * Correct with the first blur sprite and activates SceneEnded one second later. A miss shows the
 * wrong marker and a blur sprite chosen by distance from the answer, then hides the feedback after
 * one second.
 */
using UnityEngine;

public class PicturesLasers : MonoBehaviour {

    [SerializeField]
    public Sprite[] BlurImage;
    [SerializeField]
    public GameObject Correct;
    [SerializeField]
    public GameObject Worng;
    [SerializeField]
    public GameObject BlurImages;
    [SerializeField]
    public GameObject ActiveObj;
    int ans;
    public GameObject SceneEnded;
	// Use this for initialization
	void Start () {
        // Integer Random.Range excludes the upper bound, so ans is 1 to 4.
        ans = Random.Range(1, 5);
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
     
        ActiveObj.SetActive(true);
        // ActiveObj's renderer is turned on only if the entering object has a sprite assigned.
        ActiveObj.GetComponent<SpriteRenderer>().enabled = other.GetComponent<SpriteRenderer>().sprite ? true : false;
        other.GetComponent<SpriteRenderer>().enabled = false;
       if (ans == int.Parse(other.name))
       {
            BlurImages.GetComponent<SpriteRenderer>().sprite = BlurImage[0]; 
            Correct.SetActive(true);
            Worng.SetActive(false);
            Invoke("LeftOff",1f);
       }
       else
       {
            // Example: ans 2 and name "4" give diff 2, so BlurImage[2] is shown. A name that is
            // not an integer makes int.Parse throw.
            int diff = Mathf.Abs(ans - int.Parse(other.name));
            BlurImages.GetComponent<SpriteRenderer>().sprite = BlurImage[diff];
            Worng.SetActive(true);
            Correct.SetActive(false);
            Invoke("ObjectOFF", 1f);
       }
    }
    void ObjectOFF()
    {
        ActiveObj.SetActive(false);
        Worng.SetActive(false);
        Correct.SetActive(false);
    }
    void LeftOff()
    {
        if (SceneEnded != null)
        {
            SceneEnded.SetActive(true);
        }
    }
}
