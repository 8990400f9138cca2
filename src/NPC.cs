/*
 * Runs an NPC's idle behaviour and keeps its dedicated camera's viewport on a region of the UI.
 * After AutoAnimation, two coroutines started on SceneCommon's instance call each other in turn:
 * SpecialIdle1 plays for its clip length, then Idle for a random 10 to 24 seconds, and the cycle
 * repeats. Each LateUpdate maps the topLeft and bottomRight anchors through the UI camera into a
 * normalized rect for the NPC camera. Shop dialogue lines are picked at random from DataLoad lists
 * that depend on the shop type and the player's VIP level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Npc : MonoBehaviour
{
    [SerializeField]
    private Camera _CameraNPC;
    [SerializeField]
    private Camera _CameraUI;
    [SerializeField]
    private Transform topLeft;
    [SerializeField]
    private Transform bottomRight;
    private Animation NpcAnimation;
    public Npc()
    {
    }

    private void OnEnable()
    {
        if (null != this.NpcAnimation)
        {
            this.NpcAnimation.PlayQueued("Idle", QueueMode.CompleteOthers);
        }
    }

    public void AutoAnimation(Animation npcAnimation)
    {
        base.StopAllCoroutines();
        this.NpcAnimation = npcAnimation;
        SceneCommon.Instance.StartCoroutine(this.Show_SpecialIdle());
    }

    private IEnumerator Show_SpecialIdle()
    {
        if (null == this.NpcAnimation)
        {
            yield break;
        }
        // A SpecialIdle2 reaction in progress is not cut off, but the wait below still uses the
        // SpecialIdle1 length.
        if (!this.NpcAnimation.IsPlaying("SpecialIdle2"))
        {
            this.NpcAnimation.Play("SpecialIdle1");
        }
        yield return new WaitForSeconds(this.NpcAnimation.GetClip("SpecialIdle1").length);
        SceneCommon.Instance.StartCoroutine(this.Show_Idle());
        yield break;
    }

    private IEnumerator Show_Idle()
    {
        if (null != this.NpcAnimation)
        {
            this.NpcAnimation.PlayQueued("Idle", QueueMode.CompleteOthers);
        }
        // Integer Random.Range excludes its upper bound, so the wait is 10 to 24 whole seconds.
        yield return new WaitForSeconds((float)UnityEngine.Random.Range(10, 25));
        SceneCommon.Instance.StartCoroutine(this.Show_SpecialIdle());
        yield break;
    }

    private void LateUpdate()
    {
        this.SetCameraRect();
    }

    private void SetCameraRect()
    {
        if (null == this._CameraUI || null == this.bottomRight || null == this.topLeft || null == this._CameraNPC)
        {
            return;
        }
        Vector3 vector = this._CameraUI.WorldToScreenPoint(this.topLeft.position);
        Vector3 vector2 = this._CameraUI.WorldToScreenPoint(this.bottomRight.position);
        // Example: on a 1000x500 screen, with topLeft at screen point (100,400) and bottomRight at
        // (600,100), the rect is x 0.1, y 0.2, width 0.5, height 0.6.
        Rect cameraRect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
        this._CameraNPC.rect = cameraRect;
    }

    public void Touch()
    {
        if (null == this._CameraNPC)
        {
            return;
        }
        this.PlayIdle2();
    }

    public float PlayIdle2()
    {
        if (null == this.NpcAnimation)
        {
            // Falls back to the Animation on this object when AutoAnimation has not supplied one.
            this.NpcAnimation = base.animation;
        }
        this.NpcAnimation.Play("SpecialIdle2");
        this.NpcAnimation.PlayQueued("Idle", QueueMode.CompleteOthers);
        // Returns the reaction's clip length so a caller can time something after it; Idle is
        // queued to follow the reaction.
        return this.NpcAnimation.GetClip("SpecialIdle2").length;
    }

    public void SetStaticCameraRect(Rect CameraRect)
    {
        if (null == this._CameraNPC)
        {
            return;
        }
        this._CameraNPC.rect = CameraRect;
    }

    public string ClickSpeek(clientmsg.enumShopType enumType)
    {
        List<string> shopClickSpeak = CsharpSingleton<DataLoad>.Instance.GetShopClickSpeak(enumType, PlayerData.Instance.Vip);
        if (ListHelper.IsNullOrEmpty<string>(shopClickSpeak))
        {
            Debug.LogError("ClickSpeek");
            return string.Empty;
        }
        // Integer Random.Range excludes Count, so the index always stays in range.
        int index = UnityEngine.Random.Range(0, shopClickSpeak.Count);
        return shopClickSpeak[index];
    }

    public string RefreshSpeak(clientmsg.enumShopType enumType)
    {
        List<string> shopRefeshSpeak = CsharpSingleton<DataLoad>.Instance.GetShopRefeshSpeak(enumType, PlayerData.Instance.Vip);
        if (ListHelper.IsNullOrEmpty<string>(shopRefeshSpeak))
        {
            Debug.LogError("RefreshSpeak");
            return string.Empty;
        }
        int index = UnityEngine.Random.Range(0, shopRefeshSpeak.Count);
        return shopRefeshSpeak[index];
    }
}
