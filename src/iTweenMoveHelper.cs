using UnityEngine;

/// <summary>
/// Tweens its object to position when enabled.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour
{
	public Vector3 position;
	public float time = 0.5f, delay;

	void OnEnable()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", position.x, "y", position.y, "z", position.z, "time", time, "delay", delay));
	}
}
