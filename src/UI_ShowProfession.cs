/*
 * Plays a timed reveal for a profession on top of ShowHero. Init sets up the base view, skills,
 * head icon and job drawing, then schedules four stages by Invoke. Show4 marks the reveal
 * finished, and Free ignores requests until then, after which it releases the view and hides the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_ShowProfession : ShowHero
{

    /// <summary>
    /// These are gaps between stages, so the stages fire at 0.1, 0.3, 1.3 and 1.5 seconds after
    /// PlayShow.
    /// </summary>
    private const float SHOW1TIME = 0.1f;
    private const float SHOW2TIME = 0.2f;
    private const float SHOW3TIME = 1.0f;
    private const float SHOW4TIME = 0.2f;

    [SerializeField]
    private HeroHeadIcon _HeroHeadIcon;

    [SerializeField]
    private UITexture _TextureJobDrawing;
    [SerializeField]
    private List<GameObject> _ListWorlds = new List<GameObject>();

    [SerializeField]
    private UIWidget _Show1;

    [SerializeField]
    private UIWidget _Show2;

    [SerializeField]
    private UIWidget _Show3;

    [SerializeField]
    private UIWidget _Show4;

    private bool _IsActive;
    private bool _IsShowOver;

    /// <summary>
    /// True from OnEnable until OnDisable.
    /// </summary>
    public bool IsActive
    {
        get { return _IsActive; }
    }
    protected override void OnEnable()
    {
        _IsActive = true;
        _IsShowOver = false;
        base.OnEnable();
    }

    /// <summary>
    /// Hides every stage so the next enable starts blank, then calls base.OnDisable.
    /// </summary>
    protected override void OnDisable()
    {
        _IsActive = false;

        _Show1.SetActiveEx(false);
        _Show2.SetActiveEx(false);
        _Show3.SetActiveEx(false);
        _Show4.SetActiveEx(false);

        for (int i = 0; i < _ListWorlds.Count; i++)
        {
            _ListWorlds[i].SetActiveEx(false);
        }

        base.OnDisable();
    }

    public override void Init(int jobId)
    {
        base.Init(jobId);
        SetSkills(jobId);

        _HeroHeadIcon.Init(jobId);
        _HeroHeadIcon.SetNameValue(string.Empty);

        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if( job == null )
        {
            // Without job data the reveal is never scheduled, so _IsShowOver stays false and Free
            // does nothing.
            return;
        }
        _TextureJobDrawing.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(job.UltraDrawing));
        PlayShow();
    }

    private void PlayShow()
    {
        // Invoke resolves the stage methods by name, so renaming any Show method leaves its string
        // here pointing at nothing.
        Invoke("Show1", SHOW1TIME);
        Invoke("Show2", SHOW1TIME + SHOW2TIME);
        Invoke("Show3", SHOW1TIME + SHOW2TIME + SHOW3TIME);
        Invoke("Show4", SHOW1TIME + SHOW2TIME + SHOW3TIME + SHOW4TIME);
    }

    public void Show1()
    {
        if (null == _Show1)
        {
            return;
        }
        _Show1.SetActiveEx(true);
        // The alpha tween coroutine runs on SceneCommon, not on this component.
        SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenAlpha(_Show1, 0, 1, false, 0.3f));
    }

    public void Show2()
    {
        if (null == _Show2)
        {
            return;
        }
        _Show2.SetActiveEx(true);
        SetSpriteAnimation(3, _ListWorlds);
    }
    public void Show3()
    {
        if (null == _Show3)
        {
            return;
        }
        _Show3.SetActiveEx(true);
        _HeroHeadIcon.SetActiveEx(true);
        SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenAlpha(_Show3, 0, 1, false, 0.3f));
    }

    public void Show4()
    {
        if (null == _Show4)
        {
            return;
        }
        _Show4.SetActiveEx(true);
        SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenAlpha(_Show4, 0, 1, false, 0.3f));
        // The finished flag is set when the last stage starts, without waiting for its fade.
        _IsShowOver = true;
    }

    protected override void Free()
    {
        if (!_IsShowOver)
        {
            return;
        }
        base.Free();
        gameObject.SetActiveEx(false);
    }

    /// <summary>
    /// After the delay, this reveals the star and shakes the background's position for 0.2 seconds
    /// and its rotation for SHOW1TIME seconds.
    /// </summary>
    protected override IEnumerator SetStar(GameObject star, float time)
    {
        yield return new WaitForSeconds(time);
        star.SetActiveEx(true);
        iTween.ShakePosition(TextureBg.gameObject, new Vector3(0.05f, 0.05f, 0), 0.2f);
        iTween.ShakeRotation(TextureBg.gameObject, new Vector3(0, 0, 2), SHOW1TIME);
    }
}
