/*
 * Drives a cutscene camera that takes over from the scene's PSBattleCamera. Show copies the battle
 * camera's position, rotation and field of view and then hides it; Hide hands control back. Each
 * public action runs as a coroutine after its own delay, so calls made together take effect in
 * order of their delays. While forward motion is on, LateUpdate moves the camera every frame.
 */
using UnityEngine;
using System.Collections;

public class PSCgCamera : MonoBehaviour {
    public enum MethodType
    {
        UnLookAt,
        LookAtLeader,
        LookAtNpc1,
        LookAtNpc2,
        LookAtNpc3,
        LookAtBoss1,
        LookAtBoss2,
        LookAtBoss3,
        StartForward,
        StopForward,
    }
	
	private Camera _camera;
	private Transform _mTrans;
    private bool _isForward;
    private float _forwardSpeed;
    private PSBattleCamera _battleCamera;
	
	public void Show () {
		_camera.enabled = true;
        if (null != _battleCamera)
        {
            _battleCamera.Hide();
            _mTrans.position = _battleCamera.transform.position;
            _mTrans.rotation = _battleCamera.transform.rotation;
            _camera.fieldOfView = _battleCamera.camera.fieldOfView;
        }
	}
	
	public void Hide () {
		_camera.enabled = false;
        if (null != _battleCamera)
        {
            _battleCamera.Show();
        }
	}
	
	public void LookAtRole(float delay, Transform target, Vector3 targetOffset, Vector3 cameraOffset){
		StartCoroutine(ILookAtRole(delay, target, targetOffset, cameraOffset));
	}
	public void UnLookAt(float delay){
		StartCoroutine(IUnLookAt(delay));
    }
    public void StartForward(float delay, float speed)
    {
        StartCoroutine(IStartForward(delay, speed));
    }
	public void StopForward(float delay){
		StartCoroutine(IStopForward(delay));
	}

	/// <summary>
	/// Places the camera at target + targetOffset + cameraOffset and turns it to look back along
	/// −cameraOffset. The target's position is read when the delay ends, not when the method is
	/// called.
	/// </summary>
	private IEnumerator ILookAtRole(float delay, Transform target, Vector3 targetOffset, Vector3 cameraOffset){
		yield return new WaitForSeconds(delay);
		Vector3 mTargetPos = target.position + targetOffset;
		Vector3 mCameraPos = mTargetPos + cameraOffset;
		Vector3 mLookDirection = mTargetPos - mCameraPos;
		_mTrans.position = mCameraPos;
		_mTrans.rotation = Quaternion.LookRotation(mLookDirection);
	}
	/// <summary>
	/// Only waits; it changes no state.
	/// </summary>
	private IEnumerator IUnLookAt(float delay){
		yield return new WaitForSeconds(delay);
    }
    private IEnumerator IStartForward(float delay, float speed)
    {
        yield return new WaitForSeconds(delay);
        _isForward = true;
        _forwardSpeed = speed;
    }
	private IEnumerator IStopForward(float delay){
		yield return new WaitForSeconds(delay);
		_isForward = false;
	}
	
	private void Awake(){
        _mTrans = transform;
        _camera = GetComponent<Camera>();
        // May find no battle camera, in which case Show and Hide only toggle this camera.
        _battleCamera = FindObjectOfType(typeof(PSBattleCamera)) as PSBattleCamera;
	}

    private void LateUpdate()
    {
        if (_isForward)
        {
            // Moves along the camera's current facing at speed units per second, independent of
            // frame rate.
            _mTrans.position += _forwardSpeed * Time.deltaTime * _mTrans.forward;
        }
    }
}
