/*
 * Attached to a battle role, this collects the sound names the role may need and routes the role's
 * sound events to the sound and voice managers. Sounds play under a separate sound parent object
 * created in Awake. Start moves that object beside the role under the role's own parent, and
 * OnEnable/OnDisable keep its active state in step with this component. Pausing takes a snapshot
 * of the PSSound children, and resuming acts only on that snapshot.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSRoleSoundControl : MonoBehaviour 
{
    PSBattleRole _role;
    PSRoleEffectControl _roleEffectControl;
    Transform _soundParent;
    PSSound[] _sounds;

    public List<string> GetSoundNameList()
    {
        List<string> listSoundName = new List<string>();

        // 技能音效
        List<int> listSkillId = _role.GetSkillIdList();
        // A skill's cast and target sound names are added only when ValidAudio finds an Audio
        // record for them.
        for (int i = 0; i < listSkillId.Count; i++)
        {
            int skillId = listSkillId[i];
            Skill dataSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
            if (null == dataSkill)
            {
                continue;
            }

            if(ValidAudio(dataSkill.skillSoundName))
            {
                ListHelper.AddHash(listSoundName, dataSkill.skillSoundName);
            }
            if(ValidAudio(dataSkill.targetSoundName))
            {
                ListHelper.AddHash(listSoundName, dataSkill.targetSoundName);
            }
        }

        // 技能特效音效
        List<string> listFxName = _roleEffectControl.GetFxNameList();
        for (int i = 0; i < listFxName.Count; i++)
        {
            string fxName = listFxName[i];
            SkillFx dataFx = CsharpSingleton<DataLoad>.Instance.GetSkillFx(fxName);
            if(null == dataFx)
            {
                continue;
            }

            if(ValidAudio(dataFx.soundName))
            {
                ListHelper.AddHash(listSoundName, dataFx.soundName);
            }
        }

        // 方宝音效
        string modelName = _role.modelName;
        // Death and ultra voice names are looked up by the role's model name.
        RoleVoice dataVoice = CsharpSingleton<DataLoad>.Instance.GetRoleVoice(modelName);
        if (null != dataVoice)
        {
            if(ValidAudio(dataVoice.deathSound))
            {
                ListHelper.AddHash(listSoundName, dataVoice.deathSound);
            }
            if(ValidAudio(dataVoice.ultraSound))
            {
                ListHelper.AddHash(listSoundName, dataVoice.ultraSound);
            }
        }

        return listSoundName;
    }

    void Awake()
    {
        _role = GetComponent<PSBattleRole>();
        _roleEffectControl = GetComponent<PSRoleEffectControl>();
        _soundParent = GetSoundParent();

        // 订阅
        _role.On_PlaySound += On_PlaySound;
        _role.On_PlayVoice += On_PlayVoice;
        _role.On_PauseUnUltra += On_PauseUnUltra;
        _role.On_ResumeUnUltra += On_ResumeUnUltra;
    }

    void Start()
    {
        // The sound parent is created hidden in Awake. Here it is shown and moved under the role's
        // parent, so it sits beside the role rather than inside it.
        _soundParent.hideFlags = HideFlags.None;
        _soundParent.parent = _role.transform.parent;
    }

    void OnDestroy()
    {
        // 取消订阅
        _role.On_PlaySound -= On_PlaySound;
        _role.On_PlayVoice -= On_PlayVoice;
        _role.On_PauseUnUltra -= On_PauseUnUltra;
        _role.On_ResumeUnUltra -= On_ResumeUnUltra;
    }

    void OnEnable()
    {
        // Awake runs before OnEnable, so the parent normally exists. The Unity null check also
        // skips a sound parent that has already been destroyed.
        if (null != _soundParent)
        {
            _soundParent.gameObject.SetActive(true);
        }
    }

    void OnDisable()
    {
        if(null != _soundParent)
        {
            _soundParent.gameObject.SetActive(false);
        }
    }

    void On_PlaySound(string name)
    {
        if (!StringHelper.Valid(name))
        {
            return;
        }

        PlaySound(name);
    }

    void On_PlayVoice(string modelName, VoiceType voiceType)
    {
        if (!StringHelper.Valid(modelName))
        {
            return;
        }

        PlayVoice(modelName, voiceType);
    }

    void On_PauseUnUltra()
    {
        // Stores the PSSound children present at pause time, so On_ResumeUnUltra resumes only
        // those.
        _sounds = _soundParent.GetComponentsInChildren<PSSound>();
        if (ArrayHelper.IsNullOrEmpty(_sounds))
        {
            return;
        }

        for (int i = 0; i < _sounds.Length; i++)
        {
            PSSound sound = _sounds[i];
            sound.PauseUnUltra();
        }
    }

    void On_ResumeUnUltra()
    {
        // Without an earlier pause, _sounds is empty and resuming does nothing. Entries destroyed
        // since the pause are skipped.
        if (ArrayHelper.IsNullOrEmpty(_sounds))
        {
            return;
        }

        for (int i = 0; i < _sounds.Length; i++)
        {
            PSSound sound = _sounds[i];
            if (null == sound)
            {
                continue;
            }

            sound.ResumeUnUltra();
        }
    }

    void PlaySound(string name)
    {
        // The role's pauseTimer is passed along with each sound and voice.
        CsharpSingleton<PSSoundManager>.Instance.PlaySound(_soundParent, name, _role.pauseTimer);
    }

    void PlayVoice(string modelName, VoiceType voiceType)
    {
        CsharpSingleton<PSVoiceManager>.Instance.PlayVoice(_soundParent, modelName, voiceType, _role.pauseTimer);
    }

    Transform GetSoundParent()
    {
        GameObject goSoundParent = new GameObject(_role.name + "Sound");
        goSoundParent.hideFlags = HideFlags.HideInHierarchy;

        return goSoundParent.transform;
    }

    /// <summary>
    /// A name counts as valid only when it is non-empty and DataLoad has an Audio record for it.
    /// </summary>
    bool ValidAudio(string name)
    {
        if(!StringHelper.Valid(name))
        {
            return false;
        }

        Audio dataAudio = CsharpSingleton<DataLoad>.Instance.GetAudio(name);
        if(null == dataAudio)
        {
            return false;
        }

        return true;
    }
}
