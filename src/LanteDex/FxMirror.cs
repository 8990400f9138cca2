/*
 * Shows either a left or a right version of an effect. Awake starts on the left, Mirror flips the
 * side, and null slots are skipped.
 */
using UnityEngine;

namespace LanteDex
{
	/// <summary>
	/// 镜像
	/// </summary>
	public class FxMirror : MonoBehaviour
	{
		[SerializeField]
		private GameObject _objLeft;
		[SerializeField]
		private GameObject _objRight;

		private bool _isLeft;

		public	bool	isLeft { get { return _isLeft; } }

		private void	Awake()
		{
			_isLeft = true;
			ActiveEffect();
		}

		public void		Mirror()
		{
			_isLeft = !_isLeft;
			ActiveEffect();
		}

		private void	ActiveEffect()
		{
			if(null != _objLeft)
			{
				_objLeft.SetActive(_isLeft);
			}
			if(null != _objRight)
			{
				_objRight.SetActive(!_isLeft);
			}
		}
	}
}
