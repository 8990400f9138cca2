/*
 * Spawns a named model once on Awake, parents it here and turns it -90 degrees around y. Each time
 * this object is enabled, it plays the named animation on that model. If the model or its
 * PSRoleAnim is missing, nothing is played.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 简易的模型代理
    /// </summary>
    public class FxModelAgent : MonoBehaviour
    {
        [SerializeField]
        private string _modelName;
        [SerializeField]
        private string _animName;

        private GameObject _objModel;
        private PSRoleAnim _roleAnim;

        private void Awake()
        {
            _objModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(_modelName);
            if (null == _objModel)
                return;
            _roleAnim = _objModel.GetComponent<PSRoleAnim>();
            if (null == _roleAnim)
                return;
            _objModel.transform.InitParentAndTransform(transform);
            _objModel.transform.SetLocalEulerY(-90.0f);
        }

        private void OnEnable()
        {
            if (null == _roleAnim)
                return;
            _roleAnim.Play(_animName);
        }
    }
}
