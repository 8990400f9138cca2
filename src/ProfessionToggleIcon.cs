/*
 * Represents one profession tab. Init fills its label from the type's JobRes, and selecting the
 * tab, whether by the user or through SetToggle(true), reports the stored type through
 * DelegateTooggle.
 */
using UnityEngine;

public class ProfessionToggleIcon : MonoBehaviour
{
	public delegate void VoidHandler(int type);

	[SerializeField]
	private UILabel _LabelToggle;
	[SerializeField]
	private UIToggle _Toggle;

	public ProfessionToggleIcon.VoidHandler DelegateTooggle;

	private int _type = 0;
	public int Type
    {
		get {return _type;}
	}

    public void Init(int Type)
    {
		JobRes _data = DataLoad.Instance.GetJobResFromType(Type);
		// An unknown type leaves both the stored type and the label unchanged.
		if (null == _data)
			return;

		_type = Type;
		_LabelToggle.SetTextEx(_data.ProName);
    }

	public void OnToggle(bool value)
	{
		if (value && null != DelegateTooggle)
		{
			DelegateTooggle(_type);
		}
	}

	public void SetToggleStart(bool value)
	{
		if (null != _Toggle)
		{
			_Toggle.startsActive = value;
		}
	}

	public void SetToggle(bool value)
	{
		if (null == _Toggle)
    	    return;

		if (value)
		{
			_Toggle.value = true;
			// Calls OnToggle directly, so a selection made in code also reaches DelegateTooggle.
			OnToggle(true);
		}
		else
		{
			_Toggle.Set(false);
		}
	}
}
