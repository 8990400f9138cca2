/*
 * Drives one consumable-item button in battle, tracking the player's stock and a per-battle use
 * limit. Init reads the stock from PlayerData, loads the icon and starts the button either
 * disabled or ready. A click passes a chain of checks, spends one item, starts a fixed cooldown
 * and then raises DelegateClick. While cooling, Update shrinks the veil texture's fill until the
 * cooldown ends. The flags _isCooling and _isDisable together decide whether the button is shown
 * as usable.
 */
using UnityEngine;

public class UI_BattleChallengeItemIcon : PauseObject
{
    public delegate void ClickHandler(UI_BattleChallengeItemIcon icon);
    public ClickHandler DelegateClick;

    [SerializeField]
    private UITexture _TextureIcon;
    [SerializeField]
    private UITexture _TextureIconVeil;
    [SerializeField]
    private UILabel _LabelItemNum;
    [SerializeField]
    private UIButton _Btn;
    [SerializeField]
    private GameObject _UseItemEffect;

    private int _itemId;
    /// <summary>
    /// _citemNum is a local copy of the stock that is lowered on each use, while _usedItems counts
    /// uses against _itemLimit; the label shows stock over remaining uses.
    /// </summary>
    private int _itemLimit;
    private int _citemNum;
    private int _usedItems;
    private bool _isCooling;
    private bool _isDisable;
    private float _startCdTimePoint;
    private int _skillId;

    /// <summary>
    /// Cooldown length in seconds, divided into the elapsed time in Update.
    /// </summary>
    private float _cd = 5f;

    public int ItemId
    {
        get
        {
            return _itemId;
        }
    }

    public int SkillId
    {
        get
        {
            return _skillId;
        }
    }

    public void Init(int itemId, int itemLimit, bool IsChallengeJob = false)
    {
        _itemId = itemId;

        // A challenge-job Init skips this block, so stock, limit and use count keep whatever
        // values they already held, which start at 0 on a new component.
        if (!IsChallengeJob)
        {
            CItem item = PlayerData.Instance.GetItemFromID(_itemId);
            _citemNum = item != null ? item.ItemNum : 0;
            _itemLimit = itemLimit;
            _usedItems = 0;
            this.InitItemNum(_citemNum);
        }

        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(_itemId);
        if (data == null)
        {
            // Returning here leaves the icon textures and the button state unchanged, although the
            // label was already set above.
            return;
        }

        _skillId = data.SpecialValue;
        NGUIExtensions.SetTextureEx(_TextureIcon, CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(data.Icon), true);
        NGUIExtensions.SetTextureEx(_TextureIconVeil, CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(data.Icon), true);

        if (!IsChallengeJob)
        {
            // The icon starts disabled, and EnableItemClick must be called before clicks are
            // accepted.
            this.DisableItemClick();
        }
        else
        {
            this.ExitCD();
        }
    }

    private void InitItemNum(int num)
    {
        if (num <= 0)
        {
            // The NGUI colour tag turns the count red when the stock is zero or less; with stock
            // 3, limit 5 and 1 use the label reads a green 3 over 4.
            NGUIExtensions.SetTextEx(_LabelItemNum, "[ff0000]" + num.ToString() + "[-]" + "/" + (_itemLimit - _usedItems).ToString());
        }
        else
        {
            NGUIExtensions.SetTextEx(_LabelItemNum, "[00ff00]" + num.ToString() + "[-]" + "/" + (_itemLimit - _usedItems).ToString());
        }
    }

    protected override void Update()
    {
        base.Update();

        if (_isPaused)
        {
            return;
        }

        if (_isCooling)
        {
            float deltatime = GameTime.time - _startCdTimePoint;
            // Five seconds after the first frame: 2.5 seconds in gives a proportion of 0.5 and a
            // veil fill of 0.5; at 5 seconds the fill reaches 0 and ExitCD runs.
            float timeproportion = deltatime / _cd;
            _TextureIconVeil.fillAmount = 1 - timeproportion;

            if (timeproportion >= 1)
            {
                this.ExitCD();
            }
        }
    }

    public void EnterCD()
    {
        this.SetIconDisable(true);
        _isCooling = true;
        _startCdTimePoint = GameTime.time;
    }

    public void ExitCD()
    {
        // This turns the button back on even when _isDisable is set, so OnIconClick still checks
        // _isDisable on its own.
        this.SetIconDisable(false);
        _isCooling = false;
    }

    private void SetIconDisable(bool value)
    {
        MTExtensions.SetActiveEx(_TextureIconVeil, value);
        _Btn.isEnabled = !value;
    }

    public void EnableItemClick()
    {
        _isDisable = false;
        // Re-enabling while a cooldown runs keeps the veil and the inactive button until ExitCD.
        this.SetIconDisable(_isCooling);
    }

    public void DisableItemClick()
    {
        _isDisable = true;
        this.SetIconDisable(true);
    }

    public void OnIconClick()
    {
        if (_isCooling)
        {
            return;
        }
        if (_isDisable)
        {
            return;
        }
        // With no stock the click is ignored silently; the limit tip is only shown once stock is
        // above zero.
        if (_citemNum <= 0)
        {
            return;
        }
        if (_usedItems >= _itemLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BattleChallengeItemIcontTips"), true, TipsType.None);
            return;
        }

        _citemNum--;
        _usedItems++;

        this.InitItemNum(_citemNum);
        this.EnterCD();
        if (DelegateClick != null)
        {
            DelegateClick(this);
        }

        PlayEatClickEffect();
    }

    private void PlayEatClickEffect()
    {
        // The effect is switched off first so that an effect which is still active goes through a
        // fresh enable.
        MTExtensions.SetActiveEx(_UseItemEffect, false);
        MTExtensions.SetActiveEx(_UseItemEffect, true);
    }

    public void Epilogue()
    {
        // The veil stays visible only if a cooldown is running, but the button is switched off in
        // either case.
        _isDisable = true;
        SetIconDisable(_isCooling);
        _Btn.isEnabled = false;
    }
}
