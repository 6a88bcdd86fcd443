using UnityEngine;

public class CharacterActive : MonoBehaviour
{
    

    public GameObject[] Characters;
	// Use this for initialization
	void Start ()
    {
        // The stored index selects the character; an unset key gives 0, the first entry.
        Characters[PlayerPrefs.GetInt("CharacterSelected")].SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
