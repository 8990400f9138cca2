/*
 * Switches which cameras render when a tagged UI camera opens or closes. Each PSCameraListener
 * registers under its CameraTag, and the manager subscribes to its On_Open and On_Close events.
 * The handlers choose, by tag, a set of other tags to switch off or back on. Every switch goes
 * through a per-tag counter, so overlapping panels leave a camera in the state given by the net
 * count. For some tags, opening first captures the screen at the end of the frame with the opening
 * panel's own cameras disabled, and shows that capture as a background UITexture under the
 * listener's background parent; closing destroys it. Static properties size UI widgets against a
 * 960×640 reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PSCameraManager : UnitySingleton<PSCameraManager>{
    private static int _standardWidth = 960;//960
    private static int _standardHeight = 640;//640

    public static int standardWidth { get { return _standardWidth;  } }
    public static int standardHeight { get { return _standardHeight; } }
    public static float standardAspectRatio { get { return ((float)_standardWidth) / ((float)_standardHeight); } }
    public static int screenWidth { get { return Screen.width;  } }
    public static int screenHeight { get { return Screen.height; } }
    public static float screenAspectRatio { get { return ((float)Screen.width) / ((float)Screen.height); } }
    /// <summary>
    /// On a screen narrower than 3:2, width stays at 960 and height grows to keep the screen's
    /// ratio, so 4:3 gives 960 × 720. Otherwise height stays at 640 and width grows, so 16:9 gives
    /// ceil(640 × 1.777…) = 1138. uiWidgetHeight uses the same test, so the two values always
    /// describe one rectangle.
    /// </summary>
    public static int uiWidgetWidth {
        get{
            if(PSCameraManager.screenAspectRatio < PSCameraManager.standardAspectRatio ){
                return PSCameraManager.standardWidth;
            }else{
                return Mathf.CeilToInt(PSCameraManager.standardHeight * PSCameraManager.screenAspectRatio); 
            }
        } 
    }
    public static int uiWidgetHeight {
        get
        {
            if (PSCameraManager.screenAspectRatio < PSCameraManager.standardAspectRatio)
            {
                return Mathf.CeilToInt(PSCameraManager.standardWidth / PSCameraManager.screenAspectRatio);
            } else
            {
                return PSCameraManager.standardHeight;
            }
        } 
    }

    /// <summary>
    /// Current listener per tag. Register replaces it and UnRegister removes it.
    /// </summary>
    private Dictionary<CameraTag, PSCameraListener> _dicCameraListener = new Dictionary<CameraTag, PSCameraListener>();
    /// <summary>
    /// Net balance of open and close requests per tag. It is kept even for tags with no registered
    /// listener, so requests made before a camera registers still count.
    /// </summary>
    private Dictionary<CameraTag, int> _dicCameraCount = new Dictionary<CameraTag, int>();
    /// <summary>
    /// Background capture owned by each opening tag. It is destroyed when that tag closes or before
    /// a new capture.
    /// </summary>
    private Dictionary<CameraTag, UITextureInfo> _dicUITextureInfo = new Dictionary<CameraTag, UITextureInfo>();

    /// <summary>
    /// Detaches the handlers from any listener already stored under the tag before replacing it. A
    /// replaced listener then stops driving camera switching, and re-registering the same listener
    /// does not attach the handlers twice.
    /// </summary>
    public void Register(CameraTag cameraTag, PSCameraListener cameraListener)
    {
        if (_dicCameraListener.ContainsKey(cameraTag))
        {
            PSCameraListener tmpCamera = _dicCameraListener[cameraTag];
            if (null != tmpCamera)
            {
                tmpCamera.On_Open -= On_Open;
                tmpCamera.On_Close -= On_Close;
            }
        }

        _dicCameraListener[cameraTag] = cameraListener;
        cameraListener.On_Open += On_Open;
        cameraListener.On_Close += On_Close;
    }

    /// <summary>
    /// Detaches the handlers and removes the entry. The tag's count in _dicCameraCount is left as
    /// it was.
    /// </summary>
    public void UnRegister(CameraTag cameraTag)
    {
        if(!_dicCameraListener.ContainsKey(cameraTag)){
            return;
        }
        PSCameraListener tmpCamera = _dicCameraListener[cameraTag];
        if (null != tmpCamera)
        {
            tmpCamera.On_Open -= On_Open;
            tmpCamera.On_Close -= On_Close;
        }
        _dicCameraListener.Remove(cameraTag);
    }

    /// <summary>
    /// The tags fall into three groups. The first two groups switch the listed cameras off at once,
    /// and the second group also switches off UI_Title. The third group captures a background
    /// before hiding the cameras. Tags not listed change nothing.
    /// </summary>
    private void On_Open(CameraTag cameraTag)
    {
        switch(cameraTag){
            case CameraTag.UI_Embattle:
            case CameraTag.UI_Profession:
            case CameraTag.UI_Tower:
            case CameraTag.UI_Arena:
            case CameraTag.UI_Guild:
            case CameraTag.UI_Siege:
            case CameraTag.UI_ActivityEctype:
                case CameraTag.UI_FirstPayAward:
                CloseOtherCamera(cameraTag, false, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal);
                break;

            case CameraTag.UI_GuildEctype:
            case CameraTag.UI_Ectype:
                CloseOtherCamera(cameraTag, false, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal, CameraTag.UI_Title);
                break;

            case CameraTag.UI_Bag:
            case CameraTag.UI_Task:
            case CameraTag.UI_Mail:
            case CameraTag.UI_Gacha:
            case CameraTag.UI_Shop:
            case CameraTag.UI_Rank:
            case CameraTag.UI_Sign:
            case CameraTag.UI_Activity:
            case CameraTag.UI_Book:
                case CameraTag.UI_Pay:
                case CameraTag.UI_Chat:
                case CameraTag.UI_Friend:
                case CameraTag.UI_Achievement:
                case CameraTag.UI_COC:
                case CameraTag.UI_Challenge:
                CloseOtherCamera(cameraTag, true, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal);
                break;
        }
    }
    /// <summary>
    /// These groups must mirror On_Open exactly, so that every decrement of a camera count has a
    /// matching increment.
    /// </summary>
    private void On_Close(CameraTag cameraTag)
    {
        switch (cameraTag)
        {
            case CameraTag.UI_Embattle:
            case CameraTag.UI_Profession:
            case CameraTag.UI_Tower:
            case CameraTag.UI_Arena:
            case CameraTag.UI_Guild:
            case CameraTag.UI_Siege:
            case CameraTag.UI_ActivityEctype:
                case CameraTag.UI_FirstPayAward:
                OpenOtherCamera(cameraTag, false, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal);
                break;

            case CameraTag.UI_GuildEctype:
            case CameraTag.UI_Ectype:
                OpenOtherCamera(cameraTag, false, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal, CameraTag.UI_Title);
                break;

            case CameraTag.UI_Bag:
            case CameraTag.UI_Task:
            case CameraTag.UI_Mail:
            case CameraTag.UI_Gacha:
            case CameraTag.UI_Shop:
            case CameraTag.UI_Rank:
            case CameraTag.UI_Sign:
            case CameraTag.UI_Activity:
            case CameraTag.UI_Book:
                case CameraTag.UI_Pay:
                case CameraTag.UI_Chat:
                case CameraTag.UI_Friend:
                case CameraTag.UI_Achievement:
                case CameraTag.UI_COC:
                case CameraTag.UI_Challenge:
                OpenOtherCamera(cameraTag, true, CameraTag.MainCity, CameraTag.UI_MainCity, CameraTag.UI_Personal);
                break;
        }
    }

    /// <summary>
    /// isShowBackground chooses between switching cameras at once and the coroutine that captures
    /// the screen first. On the coroutine path the other cameras go off only after the capture
    /// frame.
    /// </summary>
    private void CloseOtherCamera(CameraTag mainTag, bool isShowBackground, params CameraTag[] otherTags)
    {
        if (isShowBackground)
        {
            HideOtherCameraAndCreateBackground(mainTag, otherTags);
        }else
        {
            for (int i = 0; i < otherTags.Length; i++)
            {
                SetCameraActive(otherTags[i], false);
            }
        }
    }
    private void OpenOtherCamera(CameraTag mainTag, bool isShowBackground, params CameraTag[] otherTags)
    {
        if (isShowBackground)
        {
            ShowOtherCameraAndDestroyBackground(mainTag, otherTags);
        }else
        {
            for (int i = 0; i < otherTags.Length; i++)
            {
                SetCameraActive(otherTags[i], true);
            }
        }
    }

    /// <summary>
    /// The counter is updated before the camera lookup, so the count changes even when no listener
    /// or camera exists. The camera then follows the sign of the count, not the request. If two
    /// panels close MainCity, its count reaches −2; one reopening gives −1, so it stays disabled.
    /// At exactly 0 the requested value is used, so MainCity turns on again once both panels have
    /// closed.
    /// </summary>
    private void SetCameraActive(CameraTag cameraTag, bool active)
    {
        if (_dicCameraCount.ContainsKey(cameraTag))
        {
            _dicCameraCount[cameraTag] += (!active ? -1 : 1);
        }
        else
        {
            _dicCameraCount[cameraTag] = (!active ? -1 : 1);
        }

        if(!_dicCameraListener.ContainsKey(cameraTag)){
            return;
        }
        PSCameraListener listener = _dicCameraListener[cameraTag];
        if(null == listener){
            return;
        }
        Camera cam = listener.cam;
        if(null == cam){
            return;
        }

        if(_dicCameraCount[cameraTag] > 0){
            active = true;
        }else if(_dicCameraCount[cameraTag] < 0){
            active = false;
        }
        cam.enabled = active;
        SetUICameraActive(cam, active);
    }
    
    /// <summary>
    /// Keeps the UICamera component on the same object, if there is one, enabled in step with the
    /// camera.
    /// </summary>
    private void SetUICameraActive(Camera cam, bool active)
    {
        if (null == cam)
        {
            return;
        }
        UICamera uiCamera = cam.GetComponent<UICamera>();
        if (null == uiCamera)
        {
            return;
        }
        uiCamera.enabled = active;
    }
    
    private void HideOtherCameraAndCreateBackground(CameraTag mainTag, CameraTag[] bgTags)
    {
        StartCoroutine(IHideOtherCameraAndCreateBackground(mainTag, bgTags));
    }
    private void ShowOtherCameraAndDestroyBackground(CameraTag mainTag, CameraTag[] bgTags)
    {
        for (int i = 0; i < bgTags.Length; i++)
        {
            SetCameraActive(bgTags[i], true);
        }
        DestroyTexture(mainTag);
    }
    private IEnumerator IHideOtherCameraAndCreateBackground(CameraTag mainTag, CameraTag[] bgTags)
    {
        // Stops if the opening tag has no listener or camera. In that case the other cameras are
        // not hidden either.
        PSCameraListener curListener = GetCameraListener(mainTag);
        if(null == curListener){
            yield break;
        }
        Camera curCam = GetCamera(mainTag);
        if (null == curCam)
        {
            yield break;
        }

        // GetComponentsInChildren includes curCam itself and inactive children. Their enabled
        // states are saved so they can be restored exactly after the capture.
        Camera[] cams = curCam.GetComponentsInChildren<Camera>(true);
        int camNum = cams.Length;
        bool[] camEnables = new bool[camNum];
        for (int i = 0; i < camNum; i++)
        {
            if (null == cams[i])
            {
                continue;
            }
            camEnables[i] = cams[i].enabled;
            cams[i].enabled = false;
        }
        Camera[] slaveCams = curListener.slaveCams;
        // A null slave-camera array counts as empty.
        int slaveCamNum = ((null == slaveCams) ? 0 : slaveCams.Length);
        bool[] slaveCamEnables = new bool[slaveCamNum];
        for (int i = 0; i < slaveCamNum; i++)
        {
            if (null == slaveCams[i])
            {
                continue;
            }
            slaveCamEnables[i] = slaveCams[i].enabled;
            slaveCams[i].enabled = false;
        }

        // Waits until the frame is rendered, so ReadPixels in GenerateTexture reads the screen as
        // drawn without the opening panel's cameras.
        yield return new WaitForEndOfFrame();
        // The listener or camera may be destroyed during the wait. Unity's null comparison on
        // destroyed objects makes the code skip those steps.
        if (null != curListener)
        {
            UITexture uiTexture = GenerateTexture(mainTag);
            uiTexture.gameObject.layer = curListener.backgroundParent.gameObject.layer;
            uiTexture.transform.InitParentAndTransform(curListener.backgroundParent);
        }
        if (null != curCam)
        {
            for (int i = 0; i < camNum; i++)
            {
                if (null == cams[i])
                {
                    continue;
                }
                cams[i].enabled = camEnables[i];
            }
        }
        if (null != curListener)
        {
            for (int i = 0; i < slaveCamNum; i++)
            {
                if (null == slaveCams[i])
                {
                    continue;
                }
                slaveCams[i].enabled = slaveCamEnables[i];
            }
        }
        // The other cameras are switched off only after the capture, so they appear in the
        // screenshot.
        for (int i = 0; i < bgTags.Length; i++)
        {
            SetCameraActive(bgTags[i], false);
        }
    }

    /// <summary>
    /// Destroys any previous background for the tag first, so each tag owns at most one. The
    /// capture is a full-screen RGB24 copy. The widget gets depth −1000, so it draws beneath
    /// widgets of higher depth, and takes the reference-based widget size.
    /// </summary>
    private UITexture GenerateTexture(CameraTag cameraTag)
    {
        DestroyTexture(cameraTag);
        Texture2D tex = new Texture2D(screenWidth, screenHeight, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, screenWidth, screenHeight), 0, 0);
        tex.Apply();

        GameObject texObj = new GameObject("Background Texutre");
        UITexture uiTexture = texObj.AddComponent<UITexture>();
        uiTexture.depth = -1000;
        uiTexture.width = uiWidgetWidth;
        uiTexture.height = uiWidgetHeight;
        uiTexture.mainTexture = tex;
        _dicUITextureInfo[cameraTag] = new UITextureInfo(uiTexture, tex);
        return uiTexture;
    }
    /// <summary>
    /// Destroys both the GameObject holding the UITexture and the Texture2D itself, because a
    /// texture created with new is not freed along with the object. A tag with no entry is ignored.
    /// </summary>
    private void DestroyTexture(CameraTag cameraTag)
    {
        if (!_dicUITextureInfo.ContainsKey(cameraTag))
        {
            return;
        }
        UITextureInfo textureInfo = _dicUITextureInfo[cameraTag];
        if (null != textureInfo)
        {
            if (null != textureInfo.uiTexture)
            {
                Destroy(textureInfo.uiTexture.gameObject);
            }
            if (null != textureInfo.texture2D)
            {
                Destroy(textureInfo.texture2D);
            }
        }
        _dicUITextureInfo.Remove(cameraTag);
    }

    private PSCameraListener GetCameraListener(CameraTag cameraTag)
    {
        PSCameraListener cameraListener;
        _dicCameraListener.TryGetValue(cameraTag, out cameraListener);
        return cameraListener;
    }
    private Camera GetCamera(CameraTag cameraTag)
    {
        PSCameraListener cameraListener;
        _dicCameraListener.TryGetValue(cameraTag, out cameraListener);
        if (null == cameraListener)
        {
            return null;
        }

        return cameraListener.cam;
    }

    /// <summary>
    /// Pairs each widget with its texture so the two can be destroyed together.
    /// </summary>
    private sealed class UITextureInfo
    {
        public UITexture uiTexture;
        public Texture2D texture2D;
        public UITextureInfo(UITexture uiTexture, Texture2D texture2D)
        {
            this.uiTexture = uiTexture;
            this.texture2D = texture2D;
        }
    }
}
