/*
 * One monster slot in a guild progress display: Init stores the id, looks up the monster, and sets
 * its head texture, boss tag and progress fill. The kill tag is shown once the progress reaches 1.
 */
using UnityEngine;

public class UI_GuildMonsterIcon : MonoBehaviour
{
    #region RoomName
    [SerializeField]
    private UITexture m_Head;
    [SerializeField]
    private UISprite m_BossTag;
    [SerializeField]
    private UISprite m_Progress;
    [SerializeField]
    private UISprite m_KillTag;
    #endregion
    private int m_MosterID;

    #region Properties
    public int MosterID
    {
        get { return m_MosterID; }
    }
    #endregion

    #region Interface
    public void Init(int monsterId, float progress)
    {
        m_MosterID = monsterId;
        Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(m_MosterID);
        // For an unknown id the id is still stored, but the texture, tags and fill keep whatever
        // they showed before.
        if (monster == null)
        {
            return;
        }
        m_Head.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(monster.headIcon));
        m_BossTag.SetActiveEx(monster.isBoss);
        m_Progress.fillAmount = progress;

        // The kill tag appears at a progress of 1.0 or above; e.g. 0.99 leaves it hidden.
        m_KillTag.SetActiveEx(progress >= 1.0f);
    }

    #endregion
}
