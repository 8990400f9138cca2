/*
 * Health bar that follows a target transform on screen and hides itself after a delay. Init sets
 * the target, the height offset and the flag passed to positioning. Enabling schedules Free in one
 * second; a positive shield value cancels that, and emptying the shield reschedules it. Update
 * also frees the bar once its assigned role stops being valid or battling. ChangHp sets the fill
 * and switches to a blinking red sprite at low health.
 */
using UnityEngine;


  public class UI_DamageBar : MonoBehaviour
  {
    [SerializeField]
    private UISprite _RedBlood;
    [SerializeField]
    private UISprite _ProtectedBlood;
    private Transform m_TransObj;           
    private float m_SenderHeight;           
    private int flag;                       
    private Transform _TransSelf;            
    public PSBattleRole role = null;

    public UISprite RedBlood
    {
      get
      {
        return this._RedBlood;
      }
    }
    public void Init(GameObject go, float height,int k) //初始化 血条
    {
      m_SenderHeight = height;
      m_TransObj = go.transform;
      flag = k;
      _TransSelf = transform;
    }

    private void OnEnable()
    {
      // Each enable restarts the one-second auto-hide, and OnDisable cancels it so a hidden bar
      // leaves no pending call.
      Invoke("Free", 1.0f); //1s
    }

    private void OnDisable()
    {
      CancelInvoke("Free");
    }

    private void Update()
    {
      if (null != role)
      {
        if(!role.Valid() || !role.isBattling)
        {
          Free();
        }
      }
    }

    private void LateUpdate()
    {
      // Skips positioning until Init has supplied both transforms.
      if (null == m_TransObj || null == _TransSelf)
        return;
      _TransSelf.position = SceneSingleton<UI_BattleControl>.Instance.UpdateItemPos(new Vector3(m_TransObj.position.x, m_TransObj.position.y + m_SenderHeight, m_TransObj.position.z), flag);
    }

    public void ChangHp(float scalehp)
    {
      this._RedBlood.fillAmount = scalehp;
      // E.g. a value of 0.3 turns the bar red and blinking, while 0.31 keeps it green and steady.
      if (scalehp <= 0.3f)
      {
        this.ToRedBar();
        this.SetAlphaEffect(true);
      }
      else
      {
        this.ToGreenBar();
        this.SetAlphaEffect(false);
      }
    }

    public void SetAlphaEffect(bool Value)
    {
      if (Value)
      {
        // Ping-pong between alpha 1 and 0 over 0.3 seconds makes the bar blink.
        TweenAlpha component = this.gameObject.GetOrAddComponent<TweenAlpha>();
        component.duration = 0.3f;
        component.from = 1f;
        component.to = 0f;
        component.style = UITweener.Style.PingPong;
        component.PlayForward();
      }
      else
      {
        // Turning the blink off destroys every TweenAlpha and then sets alpha back to 1, in case a
        // tween stopped partway through a fade.
        TweenAlpha[] components = this.gameObject.GetComponents<TweenAlpha>();
        if (ArrayHelper.IsNullOrEmpty<TweenAlpha>(components))
          return;
        for (int index = 0; index < components.Length; ++index)
        {
          if (null != components[index])
            Object.Destroy(components[index]);
        }
        this._RedBlood.alpha = 1f;
      }
    }
    public void ToGreenBar()
    {
      this._RedBlood.SetSpriteEx("HpBarArmy", true);
    }

    public void ToRedBar()
    {
      this._RedBlood.SetSpriteEx("HpbarEnemy", true);
    }

    public void ChangeProtectedBloodBar(float scalehp)
    {
      this._ProtectedBlood.fillAmount = scalehp;
      if (scalehp > 0.0f)
      {
        this._ProtectedBlood.SetActiveEx(true);
        // Gives the shield bar the same fill direction as the health bar.
        this._ProtectedBlood.invert = this._RedBlood.invert;
        this.CancelInvoke("Free");
      }
      else
      {
        // A zero value on a shield that is already hidden returns early, so the hide timer is not
        // restarted.
        if (!this._ProtectedBlood.gameObject.activeInHierarchy)
          return;
        this._ProtectedBlood.SetActiveEx(false);
        this.Invoke("Free", 1f);
      }
    }

    private void Free()
    {
      this.SetActiveEx(false);
    }
  }
