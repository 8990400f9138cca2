/*
 * Plays each name in _animNames on the object's legacy Animation component, one after another,
 * starting from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 不同的动画堆积在一起eg:攻击后供人，
/// </summary>
namespace BelvaNia
{
    public class PlayAnimQueue : MonoBehaviour
    {
        [SerializeField]
        private string[] _animNames;
        // Use this for initialization
        void Start()
        {
            StartCoroutine(IPlayAnim(_animNames));
        }

        private IEnumerator IPlayAnim(string[] animNames)
        {
            foreach (string animName in animNames)
            {
                animation.Play(animName);
                // The wait equals the current clip's length, so clips of 0.5 s and 1.2 s start at
                // 0 s and at 0.5 s.
                float delay = animation.GetClip(animName).length;
                yield return new WaitForSeconds(delay);
            }
        }
    }

}
