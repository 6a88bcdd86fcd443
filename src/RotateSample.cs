/*
 * Starts an endless iTween rotation about the x axis by xAngle, ping-ponging back and forth with
 * an ease-in-out-back curve after a 0.4 second delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	[Range(0.0f, 1.0f)]public float xAngle = 0.25f;
	void Start()
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", xAngle, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
