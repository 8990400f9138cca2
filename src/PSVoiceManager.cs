/*
 * Plays a role's born, death or ultra voice by mapping the model name and voice type to a sound
 * name, then using the same audio lookup and sound pool as ordinary effects.
 */
using UnityEngine;

public class PSVoiceManager : CsharpSingleton<PSVoiceManager>
{
    public void PlayVoice(Transform parent, string modelName, VoiceType voiceType, PauseTimer pauseTimer = null)
    {
        RoleVoice roleVoice = DataLoad.Instance.GetRoleVoice(modelName);

        if (roleVoice == null)
            return;

        string voiceName = string.Empty;
        // Voice types without a case leave the name empty.
        switch (voiceType)
        {
            case VoiceType.Born:
                voiceName = roleVoice.bornSound;
                break;
            case VoiceType.Death:
                voiceName = roleVoice.deathSound;
                break;
            case VoiceType.Ultra:
                voiceName = roleVoice.ultraSound;
                break;
        }
        Audio audio = DataLoad.Instance.GetAudio(voiceName);
        if (audio == null)
            return;
        PSSound voice = PSSoundManager.Instance.GetSound(audio.path);
        if (null == voice)
            return;
        voice.pauseTimer = pauseTimer;
        voice.Play(parent, audio.life, audio.isLoop, audio.delay, audio.startTime, audio.volume);
    }
}
