/*
 * Casts a ray from the pet camera through the mouse position and invokes DelegateClick when the
 * hit collider's object name contains the fixed clone name.
 */
using UnityEngine;

public class UI_GuildPetPanel : MonoBehaviour {

    public  delegate void OnClickHandler();
    public OnClickHandler DelegateClick;
    [SerializeField]
    private  Camera _PetCamera;


    public void OnClick()
    {
        // Without a camera, clicks are ignored.
        if (null == _PetCamera)
            return;
        Ray ray = _PetCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            GameObject obj = hit.collider.gameObject;
            if (obj.name.Contains("TYyang(Clone)"))
            {
                if (null != DelegateClick)
                    DelegateClick();
            }
        
        }
            


    }
}
