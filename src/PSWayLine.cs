/*
 * Treats a path as an ordered array of waypoint transforms, worked in 2D through To2D, and answers
 * path queries for points near it. GetBestLineNo picks the segment a point belongs to, and the
 * distance, pass-point, direction and projection queries build on that index. Awake copies the
 * serialized waypoint list and indexes child PSWayPoint components by number, and GetCameraEuler
 * looks them up by segment index. OnDrawGizmos draws the path in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PSWayLine : MonoBehaviour
{
	[Serializable]
	public class PSWaypointList
	{
		public PSWayLine wayLine;
		public Transform[] items = new Transform[0];
	}

	/// <summary>
	/// Segment i runs from _wayPoints[i] to _wayPoints[i + 1].
	/// </summary>
	private Transform[] _wayPoints;
	private Dictionary<int, PSWayPoint> _dicWayPoint;
	[SerializeField]
	[Range(0f, 1f)]
	private float _wayLineRatio = 0.75f;
	public PSWayLine.PSWaypointList wayPointList = new PSWayLine.PSWaypointList();

	public Dictionary<int, PSWayPoint> dicWayPoint
	{
		get
		{
			return this._dicWayPoint;
		}
	}

	public float wayLineRatio
	{
		get
		{
			return this._wayLineRatio;
		}
	}

	public float GetDistance(Vector3 initPos, Vector3 endPos)
	{
		return this.GetDistance(initPos.To2D(), endPos.To2D());
	}

	public float GetDistance(Vector2 initPos, Vector2 endPos)
	{
		return this.GetDistance(this.GetPassPoss(initPos, endPos, 0f));
	}

	public float GetDistance(Vector3[] passPoss)
	{
		return this.GetDistance(passPoss.To2D());
	}

	/// <summary>
	/// Sums the gaps between consecutive points, and fewer than two points give 0. For example,
	/// (0,0),(3,4),(3,10) gives 5 + 6 = 11.
	/// </summary>
	public float GetDistance(Vector2[] passPoss)
	{
		float num = 0f;
		int num2 = passPoss.Length;
		for (int i = 0; i < num2 - 1; i++)
		{
			num += Vector2.Distance(passPoss[i], passPoss[i + 1]);
		}
		return num;
	}

	public Vector3[] GetPassPoss(Vector3 initPos, Vector3 endPos, float offset)
	{
		return this.GetPassPoss(initPos.To2D(), endPos.To2D(), offset).To3D(0f);
	}

	/// <summary>
	/// Returns initPos, then the start of each later segment up to the end's segment, then endPos.
	/// With the start on segment 1 and the end on segment 3 it returns init, waypoint 2, waypoint 3
	/// and end, and offset is added to each waypoint's y. A backward route logs an error and
	/// returns just the two ends.
	/// </summary>
	public Vector2[] GetPassPoss(Vector2 initPos, Vector2 endPos, float offset)
	{
		int bestLineNo = this.GetBestLineNo(initPos);
		int bestLineNo2 = this.GetBestLineNo(endPos);
		if (bestLineNo > bestLineNo2)
		{
			UnityEngine.Debug.LogError("init position > end position");
			return new Vector2[]
			{
				initPos,
				endPos
			};
		}
		if (bestLineNo == bestLineNo2)
		{
			// On a shared segment, order is judged by the squared distance of each projection from
			// the segment's first waypoint.
			Vector2 x = this._wayPoints[bestLineNo].position.To2D();
			Vector2 y = this.GetProjectPoint(initPos);
			Vector2 y2 = this.GetProjectPoint(endPos);
			float num = (y - x).sqrMagnitude;
			float num2 = (y2 - x).sqrMagnitude;
			if (num > num2)
			{
				UnityEngine.Debug.LogError("init position > end position");
				return new Vector2[]
				{
					initPos,
					endPos
				};
			}
		}
		int num3 = 2 + bestLineNo2 - bestLineNo;
		Vector2[] array = new Vector2[num3];
		array[0] = initPos;
		array[num3 - 1] = endPos;
		int num4 = 1;
		for (int i = bestLineNo; i < bestLineNo2; i++)
		{
			array[num4++] = this._wayPoints[i + 1].position.To2D() + new Vector2(0f, offset);
		}
		return array;
	}

	public Vector3 GetCameraEuler(Vector2 pos)
	{
		// The segment index is the dictionary key, so waypoint numbers have to match segment
		// indices.
		return this._dicWayPoint[this.GetLineNo(pos)].cameraInfo.euler;
	}

	public Vector3 GetCameraEuler(Vector3 pos)
	{
		return this.GetCameraEuler(pos.To2D());
	}

	public int GetLineNo(Vector2 pos)
	{
		return this.GetBestLineNo(pos);
	}

	public int GetLineNo(Vector3 pos)
	{
		return this.GetLineNo(pos.To2D());
	}

	public Vector3 GetDirection(int lineNo)
	{
		// The last index has no following point, so it uses the segment ending there.
		if (lineNo < this._wayPoints.Length - 1)
		{
			Vector2 p = this._wayPoints[lineNo].position.To2D();
			Vector2 p2 = this._wayPoints[lineNo + 1].position.To2D();
			return (p2 - p).normalized.To3D(0f);
		}
		Vector2 p3 = this._wayPoints[lineNo - 1].position.To2D();
		Vector2 p4 = this._wayPoints[lineNo].position.To2D();
		return (p4 - p3).normalized.To3D(0f);
	}

	public Vector2 GetDirection(Vector2 pos)
	{
		int bestLineNo = this.GetBestLineNo(pos);
		Vector2 p = this._wayPoints[bestLineNo].position.To2D();
		Vector2 p2 = this._wayPoints[bestLineNo + 1].position.To2D();
		return (p2 - p).normalized;
	}

	public Vector3 GetDirection(Vector3 pos)
	{
		return this.GetDirection(pos.To2D()).To3D(0f);
	}

	public Vector2 GetProjectPoint(Vector2 pos)
	{
		int bestLineNo = this.GetBestLineNo(pos);
		Vector2 p = this._wayPoints[bestLineNo].position.To2D();
		Vector2 p2 = this._wayPoints[bestLineNo + 1].position.To2D();
		return this.GetProjectPoint(p, p2, pos);
	}

	public Vector3 GetProjectPoint(Vector3 pos)
	{
		return this.GetProjectPoint(pos.To2D()).To3D(0f);
	}

	/// <summary>
	/// Keeps the segments whose projected point has summed squared distances to both ends within
	/// 1.21 times the squared length. For (0,0)-(10,0), (10.5,0) passes with 110.5 and (11,0) fails
	/// with 122. Of those it takes the nearest by perpendicular distance; if none qualify, it takes
	/// the smallest endpoint sum, else 0.
	/// </summary>
	private int GetBestLineNoBak(Vector2 pos)
	{
		int num = -1;
		float num2 = float.PositiveInfinity;
		int num3 = this._wayPoints.Length;
		for (int i = 0; i < num3 - 1; i++)
		{
			Vector2 p = this._wayPoints[i].position.To2D();
			Vector2 p2 = this._wayPoints[i + 1].position.To2D();
			Vector2 p3 = this.GetProjectPoint(p, p2, pos);
			float pointToTwoPointSqrDistance = this.GetPointToTwoPointSqrDistance(p, p2, p3);
			float num4 = (p2 - p).sqrMagnitude;
			num4 *= 1.21f;
			if (pointToTwoPointSqrDistance <= num4)
			{
				float sqrMagnitude = (pos - p3).sqrMagnitude;
				if (sqrMagnitude < num2)
				{
					num2 = sqrMagnitude;
					num = i;
				}
			}
		}
		if (num == -1)
		{
			UnityEngine.Debug.LogWarning("Please check line!");
			num2 = float.PositiveInfinity;
			for (int j = 0; j < num3 - 1; j++)
			{
				Vector2 p4 = this._wayPoints[j].position.To2D();
				Vector2 p5 = this._wayPoints[j + 1].position.To2D();
				float pointToTwoPointSqrDistance2 = this.GetPointToTwoPointSqrDistance(p4, p5, pos);
				if (pointToTwoPointSqrDistance2 < num2)
				{
					num2 = pointToTwoPointSqrDistance2;
					num = j;
				}
			}
			if (num == -1)
			{
				UnityEngine.Debug.LogError("Please check line!");
				num = 0;
			}
		}
		return num;
	}

	/// <summary>
	/// Projects every waypoint onto the line from the first to the last waypoint. It returns the
	/// first segment whose projected ends enclose the point under InsideLine, falling back to
	/// GetBestLineNoBak.
	/// </summary>
	private int GetBestLineNo(Vector2 pos)
	{
		int num = this._wayPoints.Length;
		Vector2 p = this._wayPoints[0].position.To2D();
		Vector2 p2 = this._wayPoints[num - 1].position.To2D();
		Vector2[] array = new Vector2[num];
		for (int i = 0; i < num; i++)
		{
			array[i] = this.GetProjectPoint(p, p2, this._wayPoints[i].position.To2D());
		}
		for (int j = 0; j < num - 1; j++)
		{
			if (this.InsideLine(array[j], array[j + 1], pos))
			{
				return j;
			}
		}
		return this.GetBestLineNoBak(pos);
	}

	/// <summary>
	/// Foot of the perpendicular from pOut on the infinite line through p1 and p2. For the line
	/// through (0,0),(1,1) and pOut (2,0): slope 1, x = 2/2 = 1, y = -(1-2) = 1, giving (1,1).
	/// </summary>
	private Vector2 GetProjectPoint(Vector2 p1, Vector2 p2, Vector2 pOut)
	{
		Vector2 zero = Vector2.zero;
		// A vertical segment gives an infinite slope, which is handled as x = p1.x.
		float num = (p2.x - p1.x != 0f) ? (p2.y - p1.y) / (p2.x - p1.x) : float.PositiveInfinity;
		if (num == 0f)
		{
			zero.x = pOut.x;
			zero.y = p1.y;
		}
		else if (float.IsInfinity(num))
		{
			zero.x = p1.x;
			zero.y = pOut.y;
		}
		else
		{
			zero.x = (num * p1.x + pOut.x / num + pOut.y - p1.y) / (1f / num + num);
			zero.y = -1f / num * (zero.x - pOut.x) + pOut.y;
		}
		return zero;
	}

	private bool InsideLine(Vector2 p1, Vector2 p2, Vector2 pOut)
	{
		// True when pOut lies between the perpendiculars through p1 and p2, with one degree of
		// slack past either end.
		float num = Vector2.Angle(p2 - p1, pOut - p1);
		float num2 = Vector2.Angle(p1 - p2, pOut - p2);
		return num <= 91f && num2 <= 91f;
	}

	/// <summary>
	/// This is the sum of squared distances to both ends, not a distance to the segment.
	/// </summary>
	private float GetPointToTwoPointSqrDistance(Vector2 p1, Vector2 p2, Vector2 myPos)
	{
		float sqrMagnitude = (p1 - myPos).sqrMagnitude;
		return sqrMagnitude + (p2 - myPos).sqrMagnitude;
	}

	private void Awake()
	{
		this._wayPoints = this.wayPointList.items;
		// Dictionary.Add throws if two children share a wayPointNo.
		PSWayPoint[] componentsInChildren = base.GetComponentsInChildren<PSWayPoint>();
		this._dicWayPoint = new Dictionary<int, PSWayPoint>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			this._dicWayPoint.Add(componentsInChildren[i].wayPointNo, componentsInChildren[i]);
		}
	}

	private void OnDrawGizmos()
	{
		// Awake does not run in the editor, so each draw reads the serialized list itself; nothing
		// is drawn with fewer than two points or a missing transform.
		this.wayPointList.wayLine = this;
		this._wayPoints = this.wayPointList.items;
		if (this._wayPoints == null || this._wayPoints.Length < 2)
		{
			return;
		}
		for (int i = 0; i < this._wayPoints.Length; i++)
		{
			if (null == this._wayPoints[i])
			{
				return;
			}
		}
		Color color = new Color(1f, 0.1f, 0f);
		Vector3 boxHalfSize = 0.02f * Vector3.one;
		for (int j = 0; j < this._wayPoints.Length - 1; j++)
		{
			// The colour moves from red toward blue a step per segment, scaled by the waypoint
			// count so the total shift stays bounded.
			color.r -= 0.3f / (float)this._wayPoints.Length;
			color.g += 0.2f / (float)this._wayPoints.Length;
			color.b += 0.6f / (float)this._wayPoints.Length;
			MTGizmos.DrawBlodLine(this._wayPoints[j].position, this._wayPoints[j + 1].position, boxHalfSize, color);
			MTGizmos.DrawBlodPoint(this._wayPoints[j].position, 0.2f, color);
			MTGizmos.DrawNum(j, (this._wayPoints[j].position + this._wayPoints[j + 1].position) / 2f);
		}
	}
}
