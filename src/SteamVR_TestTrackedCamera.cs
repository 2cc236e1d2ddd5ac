/*
 * Puts the tracked camera's current frame on a material and sizes target to its aspect, moving
 * target to the camera pose when tracked; OnEnable acquires and OnDisable releases the source
 * chosen by undistorted.
 */
using UnityEngine;
using Valve.VR;

public class SteamVR_TestTrackedCamera : MonoBehaviour
{
	public Material	material;
	public Transform target;
	public bool		undistorted = true;
	public bool		cropped = true;

	void OnEnable()
	{
		var source = SteamVR_TrackedCamera.Source(undistorted);
		source.Acquire();
		if (!source.hasCamera)
		{
			enabled = false;
			return;
		}
	}

	void OnDisable()
	{
		material.mainTexture = null;

		var source = SteamVR_TrackedCamera.Source(undistorted);
		source.Release();
	}

	void Update()
	{
		var source = SteamVR_TrackedCamera.Source(undistorted);
		var texture = source.texture;
		if (texture == null)
			return;
		
		material.mainTexture = texture;
		float aspect = (float)texture.width / texture.height;
		if (cropped)
		{
			// Crop to the dimmest projection.
			var frameBounds = source.frameBounds;
			material.mainTextureOffset = new Vector2(frameBounds.uMin, frameBounds.vMin);
			float uScale = frameBounds.uMax - frameBounds.uMin;
			float vScale = frameBounds.vMax - frameBounds.vMin;
			material.mainTextureScale = new Vector2(uScale, vScale);

			// E.g. a 640x480 frame cropped to uScale 0.5, vScale 1 gives 1.333 × 0.5 = 0.667.
			aspect *= Mathf.Abs(uScale / vScale);
		}
		else
		{
			material.mainTextureOffset = Vector2.zero;
			// The negative v scale flips the image vertically.
			material.mainTextureScale = new Vector2(1f, -1f);
		}
		// Height is width over aspect: 0.667 gives 1.5.
		target.localScale = new Vector3(1f, 1f / aspect, 1f);

		if (source.hasTracking)
		{
			var rigidTransform = source.transform;
			target.localPosition = rigidTransform.pos;
			target.localRotation = rigidTransform.rot;
		}
	}
}
