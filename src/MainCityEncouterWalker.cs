/*
 * Walker subclass that shows an NPC speech bubble. Its start plays the shadow and pins the speech
 * panel and name label above the model's head bone, but never calls StartWalk. Each Update counts
 * toward a random delay of 5 to 49 seconds, shows a random line when it runs out, then runs the
 * base walking update. SetModel must run before Start so that FixUI finds the cameras and widgets.
 */
using System;
using UnityEngine;

public class MainCityEncouterWalker : MainCityWalkControl {

    private Camera CameraUI;
    private Camera CameraMain;
    private GameObject _SpeakPanelGo;
    private UILabel _LabelSpeak;
    private UILabel _LabelName;
    private String _RivalDecharation;

    /// <summary>
    /// _CurTime starts equal to _SpeakTime, so the first Update already speaks.
    /// </summary>
    private float _SpeakTime = 10;
    private float _CurTime = 10;

    protected override void SelfStart()
    {
        PlayShadowEffect();
        FixUI();
    }

    public void SetModel(Camera cameraUI, Camera cameraMain, GameObject speakPanelGo, UILabel labelSpeak, UILabel labelName, string rivalDecharation)
    {
        CameraUI = cameraUI;
        CameraMain = cameraMain;
        _SpeakPanelGo = speakPanelGo;
        _LabelSpeak = labelSpeak;
        _LabelName = labelName;
        _RivalDecharation = rivalDecharation;
        // Makes walking cycle through the points in order instead of at random.
        IsAround = true;
    }

    protected override void Update()
    {
        if (_CurTime < _SpeakTime)
        {
            _CurTime += Time.deltaTime;
        }
        else
        {
            _CurTime = 0f;
            // The integer overload of Random.Range excludes the upper bound, giving whole seconds
            // from 5 to 49.
            _SpeakTime = UnityEngine.Random.Range(5,50)*1f;
            Speak();
        }
        base.Update();
    }

    private void FixUI()
    {
        if (null == CameraUI
            || null == CameraMain)
        {
            return;
        }

        if (null == _SpeakPanelGo)
        {
            return;
        }

        // Both widgets follow this head bone; without it neither is placed.
        Transform tranHead = transform.GetBestAllChild("Bip01 HeadNub");
        if (null == tranHead)
        {
            return;
        }

        PetUIFix uiFix = _SpeakPanelGo.GetOrAddComponent<PetUIFix>();
        uiFix.Init(CameraUI, CameraMain, tranHead, 0f);

        if (null == _LabelName)
        {
            return;
        }
        PetUIFix nameFix = _LabelName.GetOrAddComponent<PetUIFix>();
        // The name label uses a 0.2 offset where the speech panel uses 0, keeping the two apart.
        nameFix.Init(CameraUI, CameraMain, tranHead, 0.2f);
    }

    private void Speak()
    {
        if (null == _LabelSpeak)
        {
            return;
        }
        _SpeakPanelGo.SetActiveEx(true);
        // Picks 1 to 5. Case 1 uses the rival's declaration when it has text and otherwise falls
        // back to the same tip as case 2.
        int index = UnityEngine.Random.Range(1, 6);
        switch (index)
        {
            case 1:
                if (!StringHelper.IsNullOrBlank(_RivalDecharation))
                {
                    _LabelSpeak.SetTextEx(_RivalDecharation);
                }
                else
                {
                    _LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterPokeWord1"));
                }
                break;
            case 2:
                _LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterPokeWord1"));
                break;
            case 3:
                _LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterPokeWord2"));
                break;
            case 4:
                _LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterPokeWord3"));
                break;
            case 5:
                _LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterPokeWord4"));
                break;
        }
        _LabelSpeak.SetActiveEx(false);
        _LabelSpeak.SetActiveEx(true);
    }
}
