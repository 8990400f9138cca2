/*
 * Fits a camera's viewport to the screen area spanned by two marker transforms, as seen through a
 * UI camera, with a second marker pair for an alternate layout. Setting IsUseEx to true animates
 * the rect from the normal markers to the alternate ones over _switchTime seconds in LateUpdate.
 * Setting it false, or enabling the component, applies the final rect on the next LateUpdate with
 * no animation. The setter and LateUpdate share _IsSwitchRect and _curTime.
 */
using UnityEngine;

public class SetCameraRect : MonoBehaviour
{
    [SerializeField]
    private Camera _Camera;

    [SerializeField]
    private Camera _CameraUI;

    [SerializeField]
    private Transform topLeft;

    [SerializeField]
    private Transform bottomRight;

    [SerializeField]
    private Transform topLeftEx;

    [SerializeField]
    private Transform bottomRightEX;

    private bool _isUseEx;

    private bool _IsSwitchRect;

    private float _curTime;

    /// <summary>
    /// Length of the animated switch, in seconds.
    /// </summary>
    private float _switchTime = 0.1f;

    public bool IsUseEx
    {
        set
        {
            this._isUseEx = value;
            if (value)
            {
                this.ProcessRect();
            }
            else
            {
                this.RefershRect();
            }
        }
    }

    private void OnEnable()
    {
        this.RefershRect();
    }

    /// <summary>
    /// Setting _curTime to _switchTime makes the next LateUpdate skip interpolation and apply the
    /// final rect at once.
    /// </summary>
    private void RefershRect()
    {
        this._IsSwitchRect = true;
        this._curTime = this._switchTime;
    }

    private void SetRect()
    {
        if (!this._isUseEx)
        {
            this.SetRect(this.topLeft.position, this.bottomRight.position);
        }
        else
        {
            this.SetRect(this.topLeftEx.position, this.bottomRightEX.position);
        }
    }

    /// <summary>
    /// Restarting _curTime at 0 makes LateUpdate interpolate from the normal markers to the
    /// alternate ones.
    /// </summary>
    private void ProcessRect()
    {
        this._IsSwitchRect = true;
        this._curTime = 0f;
    }

    private void SetRect(Vector3 tlVec, Vector3 brVec)
    {
        // Does nothing unless both cameras are assigned.
        if (null == this._CameraUI || null == this._Camera)
        {
            return;
        }
        Vector3 vector = this._CameraUI.WorldToScreenPoint(tlVec);
        Vector3 vector2 = this._CameraUI.WorldToScreenPoint(brVec);
        // Builds a normalized viewport rect with a bottom-left origin: x comes from the top-left
        // marker and y from the bottom-right one. Example: on a 1000x500 screen with markers at
        // (100,400) and (600,100), the rect is x 0.1, y 0.2, width 0.5, height 0.6.
        Rect rect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
        this._Camera.rect = rect;
    }

    private void LateUpdate()
    {
        if (!this._IsSwitchRect)
        {
            return;
        }
        // The lerp factor _curTime / _switchTime runs from 0 toward 1. With 0.1 s at 60 fps the
        // switch spans about six frames.
        if (this._curTime < this._switchTime)
        {
            if (this._isUseEx)
            {
                this.SetRect(Vector3.Lerp(this.topLeft.position, this.topLeftEx.position, this._curTime / this._switchTime), Vector3.Lerp(this.bottomRight.position, this.bottomRightEX.position, this._curTime / this._switchTime));
            }
            else
            {
                this.SetRect(Vector3.Lerp(this.bottomRight.position, this.bottomRightEX.position, this._curTime / this._switchTime), Vector3.Lerp(this.topLeft.position, this.topLeftEx.position, this._curTime / this._switchTime));
            }
            this._curTime += Time.deltaTime;
            return;
        }
        // When the time is up, switching stops and the exact end rect for the current mode is
        // applied, so the last partial lerp step is not left in place.
        this._IsSwitchRect = false;
        this.SetRect();
    }
}
