using System;
using UnityEngine;


namespace EVP
{
	
	/// <summary>
	/// Serializable group of smooth-follow camera values, edited inline in the inspector of its
	/// owner.
	/// </summary>
	[Serializable]
	public class CameraSmoothFollowSettings
	{
		public float distance = 10.0f;							// The camera distance from the target.
		public float height = 5.0f;								// The camera height above the target.
		/// <summary>
		/// A target height of 2 gives 1 at the default 0.5.
		/// </summary>
		public float viewHeightRatio = 0.5f;					// This value will be multiplied by the target height value.
		/// <summary>
		/// Space attributes only add inspector gaps and do not change any value.
		/// </summary>
		[Space(5)]
		public float heightDamping = 2.0f;						// How fast the camera will change its height (when comes or leaves the ramp for example).
		public float rotationDamping = 3.0f;					// How fast the camera will change its rotation (when comes or leaves the ramp for example).
		[Space(5)]
		public bool  followVelocity = true;						// The camera will be tilted according to the target side velocity.
		public float velocityDamping = 5.0f;					// How fast the camera will change its tilt angle.
	}
	
}
