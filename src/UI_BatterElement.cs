/*
 * Base for UI elements that follow a battle role on screen. Init records the role's transform and
 * a height offset, and each LateUpdate places the element above the role through the battle
 * control.
 */
using UnityEngine;


  public class UI_BatterElement : MonoBehaviour
  {
    private Transform _trans;
    private float m_SenderHeight;

    public virtual void Init(PSBattleRole batter, float SenderHeight)
    {
      // The offset is 0.1 above the given height, e.g. 1.5 becomes 1.6.
      this.m_SenderHeight = SenderHeight + 0.1f;
      this._trans = batter.transform;
    }

    private void LateUpdate()
    {
      this.gameObject.transform.position = SceneSingleton<UI_BattleControl>.Instance.UpdateItemPos(new Vector3(this._trans.position.x, this._trans.position.y + this.m_SenderHeight, this._trans.position.z), 2);
    }

    public virtual void DestoryElement()
    {
      UnityEngine.Object.Destroy(this.gameObject);
    }
  }
