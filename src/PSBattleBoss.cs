/*
 * A boss role that, for fight id 60003 casting skill 21157, locks its animation, plays Fly and
 * rises each frame for 3 seconds, after which the flag clears and the animation is unlocked.
 */
using UnityEngine;

public class PSBattleBoss : PSBattleDefender
{
    bool _isFly60003 = false;

    protected override void Update()
    {
        base.Update();
        if (_isPaused)
            return;
        if (_fightInfo.id == 60003)
        {
            UpdateFly60003();
        }
    }

    protected override void EnterPreAttack()
    {
        base.EnterPreAttack();
        if (_fightInfo.id == 60003)
        {
            if (_curSkillId == 21157)
            {
                EnterFly60003();
            }
        }
    }

    void EnterFly60003()
    {
        _isFly60003 = true;
        LockAnim();
        _roleAnim.Play("Fly");
        GameInvoke(ExitFly60003, 3f, PauseObject.UpdateType.All);
    }

    void UpdateFly60003()
    {
        if (!_isFly60003)
            return;
        // The rise scales with GameTime.deltaTime at 3 units per second, about 9 units over the
        // flight, and it is skipped while paused.
        _mTrans.AddWorldPosY(3f * GameTime.deltaTime);
    }

    void ExitFly60003()
    {
        _isFly60003 = false;
        UnlockAnim();
    }
}
