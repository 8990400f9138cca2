using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Camera))]
public class PSCameraListener : MonoBehaviour {
    public delegate void TagHandler(CameraTag cameraTag);
    public event TagHandler On_Open;
    public event TagHandler On_Close;

    [SerializeField]
    private CameraTag _cameraTag;
    [SerializeField]
    private Camera[] _slaveCams;
    [SerializeField]
    private Transform _backgroundParent;

	/// <summary>
	/// The camera manager.
	/// </summary>
	private PSCameraManager _cameraManager;

	/// <summary>
	/// The listener most recently registered for each tag.
	/// </summary>
	private static readonly Dictionary<CameraTag, PSCameraListener> _registered = new Dictionary<CameraTag, PSCameraListener>();
    
	/// <summary>
	/// The cam.
	/// </summary>
	private Camera _cam;
	/// <summary>
	/// Gets the cam.
	/// </summary>
	/// <value>The cam.</value>
	public Camera cam{
		get{ return _cam; }
	}

	/// <summary>
	/// The slave cams.
	/// </summary>
	public Camera[] slaveCams{
		get{ return _slaveCams; }
	}

	/// <summary>
	/// Gets the background parent.
	/// </summary>
	/// <value>The background parent.</value>
	public Transform backgroundParent{
		get{ return _backgroundParent; }
	}
	
	/// <summary>
	/// Registers in Awake, so a second listener with the same tag replaces the first in the
	/// manager.
	/// </summary>
	private void Awake () {
		_cameraManager = UnitySingleton<PSCameraManager>.Instance;
		_cam = GetComponent<Camera>();
		// With no parent given, a background snapshot is attached under this camera's own
		// transform.
		if(null == _backgroundParent){
			_backgroundParent = transform;
		}
        _cameraManager.Register(_cameraTag, this);
        _registered[_cameraTag] = this;
	}

    private void OnDestroy()
    {
        PSCameraListener current;
        if(_registered.TryGetValue(_cameraTag, out current) && current == this){
            _registered.Remove(_cameraTag);
            _cameraManager.UnRegister(_cameraTag);
        }
		_cameraManager = null;
		_cam = null;
    }

    /// <summary>
    /// OnEnable also fires right after Awake, and Awake has already subscribed the manager, so an
    /// object that starts active triggers its open handling at once.
    /// </summary>
    private void OnEnable(){
        if(null != On_Open){
            On_Open(_cameraTag);
        }
    }
    private void OnDisable(){
        if(null != On_Close){
            On_Close(_cameraTag);
        }
    }
}
