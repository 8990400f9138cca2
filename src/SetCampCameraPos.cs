/*
 * On start, moves this object to the pose of the marker for the player's camp: BLPos for the BL
 * camp and LMPos for the LM camp. Any other camp value leaves the transform unchanged.
 */
using UnityEngine;
using clientmsg;

public class SetCampCameraPos : MonoBehaviour
{
    [SerializeField]
    private Transform LMPos;

    [SerializeField]
    private Transform BLPos;

    private void Start()
    {
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {
            base.transform.rotation = this.BLPos.rotation;
            base.transform.position = this.BLPos.position;
            return;
        }
        if (PlayerData.Instance.Camp != enumCampType.ENUM_CAMPTYPE_LM)
        {
            return;
        }
        base.transform.rotation = this.LMPos.rotation;
        base.transform.position = this.LMPos.position;
    }
}
