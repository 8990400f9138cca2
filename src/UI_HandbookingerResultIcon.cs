/*
 * One row of the race result grid: the pet owner's name and a rank badge or number, plus the pet's
 * name, head icon and quality frame when the pet exists in the pet table.
 */
using UnityEngine;
using clientmsg;

public class UI_HandbookingerResultIcon:MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelName;//玩家姓名
    [SerializeField]
    private UILabel _LabelRankNum;//玩家名次
    [SerializeField]
    private UISprite _SpriteRankNum;//玩家名次标示
    [SerializeField]
    private UITexture _SpriteHead;//玩家头像
    [SerializeField]
    private UISprite _SpriteBack;//玩家竞技场背景
    [SerializeField]
    private UISprite m_SpriteBG;//玩家装饰
    [SerializeField]
    private UILabel m_LabelPetName;//宠物名字

    private string m_RoleName;//玩家名字

    public string RoleName
    {
        get { return m_RoleName; }
        set { m_RoleName = value; }
    }
    
    public void Init(RacePet data)
    {
        _LabelName.SetTextEx(data.petMasterName);
        SetRankNum((int)data.rank);

        Pet pet = DataLoad.Instance.GetPet((int)data.petTableID);
        // An unknown pet table ID leaves the pet name, head and frame as they were.
        if(pet==null)
        {
            return;
        }
        m_LabelPetName.SetTextEx(pet.Name);
        _SpriteHead.SetActiveEx(true);
        _SpriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(pet.Head));
        SetQuality((int)pet.Rank);
    }
    private void SetRankNum(int rank)
    {
        if(_SpriteRankNum==null)
        {
            return;
        }
        Color bgColor = new Color(1.0f, 1.0f, 1.0f);
        if (_SpriteRankNum == null)
            return;
        // Ranks 1 to 3 show a badge sprite and hide the number label, each with its own tint on
        // the background decoration. Other ranks show the number and keep white, so rank 5 prints
        // "5".
        if (rank == 1)
        {
            bgColor = new Color(1.0f, 0.43529f, 0f);
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-1", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else if (rank == 2)
        {
            bgColor = new Color(1.0f, 0.76471f, 0.0f);
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-2", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else if (rank == 3)
        {
            bgColor = new Color(1.0f, 0.97254f, 0.00000f);
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-3", true);
            _LabelRankNum.SetActiveEx(false);
        }
        else
        {
            _LabelRankNum.SetActiveEx(true);
            _LabelRankNum.SetTextEx(rank.ToString());
            _SpriteRankNum.SetActiveEx(false);            
        }
        m_SpriteBG.SetColorEx(bgColor);
    }

    public delegate void DetailHandler(ArenaRankIcon icon);
    public DetailHandler OnDetailClik;

    private static string[] qualityImage = new string[]{"kuanglv","kuanglan","kuangzhi"};
    public void SetQuality(int quality)
    {
        // Quality 1 to 3 picks frame index quality minus 1, so 2 gives qualityImage[1]. Zero,
        // negatives and anything above the array length fall back to the first frame.
        if (quality <= qualityImage.Length && quality > 0)
        {
            _SpriteBack.SetSpriteEx(qualityImage[quality - 1]);
        }
        else
        {
            _SpriteBack.SetSpriteEx(qualityImage[0]);
        }
    }
    
}
