/*
 * Each frame casts a ray from the pet camera through the pointer position. While exactly one
 * finger is down, it follows that touch's phases against whatever collider the ray hits. A drag
 * fires DelegateTouch once for each distinct object it passes over. A touch that ends with no
 * accumulated movement fires DelegateClick on the object under the pointer. Touch phases are
 * ignored on frames where the ray hits nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetTouch : MonoBehaviour 
{

    /// <summary>
    /// 单击方法回调
    /// </summary>
    public OnClickHandler DelegateClick;
    /// <summary>
    /// 如果一直点下去的方法回调
    /// </summary>
    public OnClickHandler DelegateTouch;

    public delegate void OnClickHandler(GameObject go);
    public delegate void OnTouchHandler(GameObject go);

    public float TotalTouchTime;
    public float TotalTouchDelta;
    float _TouchTime;
    float _TouchDelta;

    [SerializeField]
    Camera _PetCamera = null;

    /// <summary>
    /// Objects already reported to DelegateTouch during the current gesture; the list is cleared
    /// only when a new touch begins.
    /// </summary>
    List<GameObject> _LisTouch=new List<GameObject>();

    void Update()
    {
        if (null == _PetCamera)
        {
            return;
        }
        //获取鼠标当前位置发出的射线
        Ray ray = _PetCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit rhInfo;
        //如果射线碰撞到物体
        if (Physics.Raycast(ray, out rhInfo))
        {
            //碰撞到的物体
            GameObject go = rhInfo.collider.gameObject;
            if (null == go)
            {
                return;
            }
            {
                if (Input.touchCount > 0 && Input.touchCount < 2)
                {
                    UnityEngine.Touch touch = Input.GetTouch(0);

                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            _LisTouch.Clear();
                            _TouchTime = 0;
                            _TouchDelta = 0;
                            break;
                        case TouchPhase.Moved:
                            if (!_LisTouch.Contains(go))
                            {
                                if (DelegateTouch != null)
                                {
                                    DelegateTouch(go);
                                }
                                _LisTouch.Add(go);
                            }
                            _TouchTime += Time.deltaTime;
                            // Accumulated movement decides at Ended whether the gesture counts as
                            // a click.
                            _TouchDelta += touch.deltaPosition.magnitude;
                            break;
                        case TouchPhase.Canceled:
                            _TouchTime = 0;
                            _TouchDelta = 0;
                            break;
                        case TouchPhase.Ended:
                            // Any Moved frame with a non-zero deltaPosition blocks the click.
                            // Ended does not reset the counters; the next Began does.
                            if (_TouchDelta == 0 && DelegateClick != null)
                            {
                                DelegateClick(go);
                            }
                            break;
                    }
                }
            }

        }

    }
}
