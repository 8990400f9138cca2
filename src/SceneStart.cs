using UnityEngine;

// The first scene's start screen: loads the config and the tables, then shows the load progress.
public class SceneStart : MonoBehaviour
{
    [SerializeField]
    private UISprite m_Progress;
    [SerializeField]
    private UILabel m_Tips;

    public static SceneStart Instance { get; private set; }

    void Awake()
    {
        Instance = this;
        CsharpSingleton<LoaderManager>.Instance.LoadUpdateConfig();
        CsharpSingleton<DataLoad>.Instance.LoadAllFiles();
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void FillAmount(float amount, string tips)
    {
        m_Progress.fillAmount = amount;
        m_Tips.SetTextEx(tips);
    }
}
