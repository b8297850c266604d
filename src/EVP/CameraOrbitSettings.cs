using System;
using UnityEngine;


namespace EVP
{
	
	/// <summary>
	/// Serializable so these values are edited inline in the inspector of the component holding
	/// them.
	/// </summary>
	[Serializable]
	public class CameraOrbitSettings
	{			
		public float distance = 10.0f;							// The camera distance from a target.
		/// <summary>
		/// Space only adds a gap in the inspector and does not change any value.
		/// </summary>
		[Space(5)]
		public float horizontalSpeed = 5.0f;					
		public float verticalSpeed = 2.5f;						
		public float distanceSpeed = 10.0f;						
		[Space(5)]
		public float minVerticalAngle = -20f;					// The min x euler angle value.
		public float maxVerticalAngle = 80f;					// The max x euler angle value.
		public float minDistance = 5f;							// The min distance value.
		public float maxDistance  = 50f;						// The max distance value.
		[Space(5)]
		public float orbitDamping = 4.0f;						
		public float distanceDamping = 4.0f;						
	}
	
}
