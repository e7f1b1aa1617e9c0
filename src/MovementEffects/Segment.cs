/*
 * Lists four update phases by name, including a SlowUpdate.
 */
using UnityEngine;

namespace MovementEffects
{
	public enum Segment
	{
		Update,
		FixedUpdate,
		LateUpdate,
		SlowUpdate
	}
}
