/*
 * Draws an immediate-mode GUI with text describing iTween and a button that opens its
 * documentation site. OnGUI rebuilds the labels and button on every GUI event.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour
{
	void OnGUI()
	{
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		// GUILayout.Button returns true only for the GUI event in which it is clicked, so the URL
		// opens once per click.
		if (GUILayout.Button("http://itween.pixelplacement.com"))
		{
			Application.OpenURL("http://itween.pixelplacement.com");	
		}
		GUILayout.EndHorizontal();
		
	}
}
