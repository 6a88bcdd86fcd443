using UnityEngine;

/// <summary>
/// Tweens its object to scale when enabled.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour
{
	public Vector3 scale = new Vector3(1, 1, 1);
	public float time = 0.5f, delay;

	void OnEnable()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time, "delay", delay));
	}
}
