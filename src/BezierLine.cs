/*
 * Computes points along curves set by four scene transforms. BezierLine builds one Bezier in Awake
 * from its start, end and two control points, and maps a time in [0, duration] onto that curve.
 * BezierWayLine chains several BezierLine segments end to end: it sums their durations in its own
 * Awake, then passes each query to the segment whose cumulative time window holds it, shifted to
 * that segment's start. Both return Vector3.zero for times outside their range.
 */
using UnityEngine;using System.Collections;
public class BezierLine :MonoBehaviour{
	private const bool OPTIMIZE = false;
	private const int LINE_NUM = 100;
	[SerializeField]
	private int _id;
	[SerializeField]
	private float _duration;
	[SerializeField]
	private Transform _initPoint;
	[SerializeField]
	private Transform _endPoint;
	[SerializeField]
	private Transform _controlPointA;
	[SerializeField]
	private Transform _controlPointB;
	
	private Vector3[] 	_bezierPoss;
	private Bezier 		_bezier;
	
	public int id{
		set{ _id = value; }
		get{ return _id;  }
	}
	public float duration{
		set{ _duration = value;		}
		get{ return _duration; 		}
	}
	public Transform initPoint{
		set{ _initPoint = value; 	}
		get{ return _initPoint;  	}
	}
	public Transform endPoint{
		set{ _endPoint = value; 	}
		get{ return _endPoint; 		}
	}
	public Transform controlPointA{
		set{ _controlPointA = value;}
		get{ return _controlPointA; }
	}
	public Transform controlPointB{
		set{ _controlPointB = value;}
		get{ return _controlPointB; }
	}

	/// <summary>
	/// Divides elapsed time by duration to get the curve parameter, so duration 2 and time 0.5 give
	/// t = 0.25. It needs the _bezier that Awake builds.
	/// </summary>
	public Vector3 GetPosition(float time){
		if(time < 0f || time > _duration){
			return Vector3.zero;
		}
		return GetPositionRealTime(time / _duration);
	}
	
	private Vector3 GetPositionRealTime(float t){
		return _bezier.GetPointAtTime(t);
	}
	private Vector3 GetPositionOptimize(float t){
		float realT = 1f / t;
		int intT = (int)realT;
		float floatT = realT - intT;
		if(intT == LINE_NUM){
			return _bezierPoss[LINE_NUM];
		}
		Vector3 position = (1f - floatT) * _bezierPoss[intT] + floatT * _bezierPoss[intT + 1];
		return position;
	}

	private void Awake(){
		// The control points reach Bezier as offsets from the midpoint of start and end, not as
		// world positions. OnDrawGizmos repeats this so the editor preview matches the runtime
		// curve.
		Vector3 midPosition = 0.5f * _initPoint.position + 0.5f * _endPoint.position;
		_bezier = new Bezier(_initPoint.position, _controlPointA.position - midPosition, _controlPointB.position - midPosition, _endPoint.position);
	}

	private void OnDrawGizmos(){
		// Rebuilds the curve from the live transforms on every draw, so edits show at once, and
		// draws nothing until all four transforms are assigned.
		if(null == _initPoint || null == _endPoint || null == _controlPointA || null == _controlPointB){
			return;
		}
		Vector3 midPosition = 0.5f * _initPoint.position + 0.5f * _endPoint.position;
		Bezier bezier = new Bezier(_initPoint.position, _controlPointA.position - midPosition, _controlPointB.position - midPosition, _endPoint.position);
		
		Gizmos.color = new Color(0.5f, 0.2f, 0f);
		Gizmos.DrawLine(_controlPointA.position, _initPoint.position);
		Gizmos.DrawLine(_controlPointA.position, _endPoint.position);
		Gizmos.DrawLine(_controlPointB.position, _initPoint.position);
		Gizmos.DrawLine(_controlPointB.position, _endPoint.position);
		
		Gizmos.color = Color.blue;
		// The parameter steps by 0.01, so it spans 0 to 1 only while LINE_NUM is 100.
		for (int i = 0; i < LINE_NUM ; i++) {
			Gizmos.DrawLine(bezier.GetPointAtTime(0.01f * i), bezier.GetPointAtTime(0.01f * (i + 1)));
		}
	}	
}

public class BezierWayLine : MonoBehaviour{
	[SerializeField]
	private int _id;
	[SerializeField]
	private Transform[] _points;
	[SerializeField]
	private BezierLine[] _bezierLines;
	
	private int _lineNum;
	private float _duration;
	/// <summary>
	/// Cumulative end time of each segment, so durations 1, 2 and 3 give 1, 3 and 6.
	/// </summary>
	private float[] _timePoints;
	public int id{
		get{ return _id;		}
	}
	public float duration{
		get{ return _duration;	}
	}
	public Transform[] points{
		set{ _points = value;	}
		get{ return _points;	}
	}
	public BezierLine[] bezierLines{
		set{ _bezierLines = value;	}
		get{ return _bezierLines;	}
	}
	
	public Vector3 GetPosition(float time){
		if(time < 0f || time > _duration){
			return Vector3.zero;
		}
		int curIndex = 0;
		// Finds the first segment that ends at or after time. With ends 1, 3 and 6, time 2.5 picks
		// index 1 and passes 2.5 − 1 = 1.5. A time of exactly 1 stays in segment 0, at its end.
		for (int i = 0; i < _lineNum; i++) {
			if(time <= _timePoints[i]){
				curIndex = i;
				break;
			}
		}
		float initTime = (curIndex == 0 ? 0f : _timePoints[curIndex - 1]);
		return _bezierLines[curIndex].GetPosition(time - initTime);
	}
	
	private void Awake(){
		_duration = 0f;
		_lineNum = _bezierLines.Length;
		_timePoints = new float[_lineNum];
		for (int i = 0; i < _lineNum; i++) {
			_duration += _bezierLines[i].duration;
			_timePoints[i] = _duration;
		}
	}
}
