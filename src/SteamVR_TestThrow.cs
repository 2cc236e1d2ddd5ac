/*
 * Spawns the prefab fixed to attachPoint when the trigger is touched and throws it with the
 * controller's motion on release; whether joint is null decides which step runs.
 */
using UnityEngine;

[RequireComponent(typeof(SteamVR_TrackedObject))]
public class SteamVR_TestThrow : MonoBehaviour
{
	public GameObject prefab;
	public Rigidbody attachPoint;

	SteamVR_TrackedObject trackedObj;
	FixedJoint joint;

	void Awake()
	{
		trackedObj = GetComponent<SteamVR_TrackedObject>();
	}

	void FixedUpdate()
	{	
		var device = SteamVR_Controller.Input( (int)trackedObj.index);

		if (joint == null && device.GetTouchDown(SteamVR_Controller.ButtonMask.Trigger))
		{
			var go = GameObject.Instantiate(prefab);
			go.transform.position = attachPoint.transform.position;
			
			joint = go.AddComponent<FixedJoint>();
			joint.connectedBody = attachPoint;
		}
		else if (joint != null && device.GetTouchUp(SteamVR_Controller.ButtonMask.Trigger))
		{
			var go = joint.gameObject;
			var rigidbody = go.GetComponent<Rigidbody>();
			// Frees the body at once, before velocities are set; the thrown object is destroyed 15
			// seconds later.
			Object.DestroyImmediate(joint);
			joint = null;
			Object.Destroy(go, 15f);

			// Turns tracking-space velocities into world space via origin, else the parent.
			var origin = trackedObj.origin ? trackedObj.origin : trackedObj.transform.parent;
			if (origin != null)
			{
				rigidbody.velocity = origin.TransformVector(device.velocity);
				rigidbody.angularVelocity = origin.TransformVector(device.angularVelocity);
			}
			else
			{
				rigidbody.velocity = device.velocity;
				rigidbody.angularVelocity = device.angularVelocity;
			}

			// Lets the body keep its full spin.
			rigidbody.maxAngularVelocity = rigidbody.angularVelocity.magnitude;
		}
	}
}
