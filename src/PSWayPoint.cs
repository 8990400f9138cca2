/*
 * Holds per-waypoint data on a path child: its number, which PSWayLine uses as the dictionary key,
 * two camera settings and two offsets, all exposed through read-only properties except the
 * settable number.
 */
using System;
using UnityEngine;

public class PSWayPoint : MonoBehaviour
{
	/// <summary>
	/// Euler angles, distance and height for one waypoint's camera; PSWayLine.GetCameraEuler reads
	/// euler from cameraInfo.
	/// </summary>
	[Serializable]
	public class CameraInfo
	{
		public Vector3 euler;

		public float distance;

		public float height;
	}

	[SerializeField]
	private int _wayPointNo;

	[SerializeField]
	private PSWayPoint.CameraInfo _cameraInfo;

	[SerializeField]
	private PSWayPoint.CameraInfo _battleCameraInfo;

	[SerializeField]
	private float _offsetRight;

	[SerializeField]
	private float _offsetTop;

	public int wayPointNo
	{
		get
		{
			return this._wayPointNo;
		}
		set
		{
			this._wayPointNo = value;
		}
	}

	public PSWayPoint.CameraInfo cameraInfo
	{
		get
		{
			return this._cameraInfo;
		}
	}

	public PSWayPoint.CameraInfo battleCameraInfo
	{
		get
		{
			return this._battleCameraInfo;
		}
	}

	public float offsetForward
	{
		get
		{
			return this._offsetRight;
		}
	}

	public float offsetUp
	{
		get
		{
			return this._offsetTop;
		}
	}
}
