/*
 * Shows a star-up result: Init loads the hero's model under the avatar root, turns it 145 degrees
 * about Y and fills the star label. LoadAvtar schedules the Win clip after 0.2 s and then Free,
 * which hides this component and destroys the model.
 */
using UnityEngine;

public class UI_StarSuccess : MonoBehaviour
{
	[SerializeField]
    private GameObject _AvtarRoot;
	[SerializeField]
    private UILabel _LabelStar;
    
    GameObject _Avtar;
    PSRoleAnim _roleAnim;
	
	private static string[] m_Stars =
	{
		"/xin", "/xin", "/xin", "/xin", "/xin"
	};

    void Start()
    {
        MTExtensions.SetActiveEx(_AvtarRoot, true);
	}
	
	public void Init(int RoleId)
	{
		CHero role = PlayerData.Instance.GetRoleAttribute(RoleId, 0);
        if (role == null)
        {
            return;
        }

        LoadAvtar(role.Model);
		
		SetStars(role.Star);

	}

    void LoadAvtar(string name)
    {
		_Avtar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(name);
		// If the model fails to load, neither the animation nor Free is scheduled, so the view
		// stays active.
		if(null == _Avtar)
		{
			return;
		}

        _roleAnim = _Avtar.GetComponent<PSRoleAnim>();
        _Avtar.transform.parent = _AvtarRoot.transform;
        _Avtar.transform.localPosition = Vector3.zero;
        _Avtar.transform.localEulerAngles = new Vector3(0, 145, 0);

        Invoke("PlayAnimation", 0.2f);
		// Free runs 0.01 s after the delayed Win clip ends, so the model is removed only after the clip
		// has ended. _roleAnim must exist on the model.
		Invoke("Free", 0.2f + _roleAnim.GetAnimLength("Win")+0.01f);
	}
	
	void SetStars(int star)
	{
		// A star above five leaves the label unchanged; otherwise Join takes the first star
		// entries, so star 3 gives "/xin/xin/xin" and star 0 gives an empty label.
		if(star > m_Stars.Length)
		{
			return;
		}
		
		_LabelStar.SetTextEx(string.Join(string.Empty, m_Stars, 0, star));
	}

    void PlayAnimation()
	{
       _roleAnim.Play("Win");
	}
	
	void Free()
	{
        MTExtensions.SetActiveEx(this, false);
		Destroy(_Avtar);
	}

}
