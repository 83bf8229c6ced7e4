/*
 * Moves this object to the target's position every LateUpdate, after that frame's Update calls.
 */
using UnityEngine;

public class FollowUI : MonoBehaviour
{
	public Transform target;
	private Transform myTransform;

	void Awake()
	{
		myTransform = transform;
	}

	void LateUpdate()
	{
		myTransform.position = target.position;
	}
}
