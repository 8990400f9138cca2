/*
 * Swaps the scene's global render and lightmap settings while this component is enabled. OnEnable
 * applies this object's own fog, ambient, skybox, two far lightmaps and light probes. OnDisable
 * restores the main city look, choosing the LM set or the BL set from the player's camp. These are
 * global Unity settings, so the last component to write them wins.
 */
using UnityEngine;

public class ShounieSetting : MonoBehaviour
{
	/// <summary>
	/// Own, LM and BL render profiles; the last two are picked in Resume by PlayerData camp.
	/// </summary>
	[SerializeField] private RenderInfo _renderInfoOwn;
	[SerializeField] private RenderInfo _renderInfoLM;
	[SerializeField] private RenderInfo _renderInfoBL;
	
	[SerializeField] private  Texture2D lightmapfarOwn0;
	[SerializeField] private Texture2D lightmapfarOwn1;
	[SerializeField] private LightProbes lightProbesOwn;

    [SerializeField]
    private LightProbes lightProbesMainCityLm;
    [SerializeField]
    private LightProbes lightProbesMainCityBL;
	
	[SerializeField] private Texture2D lightmapfarMiancityLM;
	[SerializeField] private Texture2D lightmapfarMiancityBL0;
	[SerializeField] private Texture2D lightmapfarMiancityBL1;
	
	private void OnEnable ()
	{
		SetOwn ();
    }
	
	private void OnDisable ()
	{
		Resume ();
	}
	
	/// <summary>
	/// Sets every RenderSettings field from _renderInfoOwn, then installs two lightmap slots.
	/// Renderers whose lightmap index is 0 or 1 get the matching far map. Only lightmapFar is set
	/// on each entry.
	/// </summary>
	public void SetOwn ()
	{
		RenderSettings.fog = _renderInfoOwn.fog;
		RenderSettings.fogColor = _renderInfoOwn.fogColor;
		RenderSettings.fogMode = _renderInfoOwn.fogmode;
		RenderSettings.fogDensity = _renderInfoOwn.fogDensity;
		RenderSettings.fogStartDistance = _renderInfoOwn.linearFogStart;
		RenderSettings.fogEndDistance = _renderInfoOwn.linearFogEnd;
		RenderSettings.ambientLight = _renderInfoOwn.ambientLight;
		RenderSettings.skybox = _renderInfoOwn.skyboxMaterial;
		RenderSettings.haloStrength = _renderInfoOwn.haloStrength;
		RenderSettings.flareStrength = _renderInfoOwn.flareStrength;
		RenderSettings.flareFadeSpeed = _renderInfoOwn.flareFadeSpeed;
		
		LightmapData[] datas = new LightmapData[2];
		LightmapData l = new LightmapData();
		l.lightmapFar = lightmapfarOwn0;
		LightmapData l1 = new LightmapData();
		l1.lightmapFar = lightmapfarOwn1;
		datas[0] = l;
		datas[1] = l1;
		LightmapSettings.lightmaps = datas;
		LightmapSettings.lightProbes = lightProbesOwn;
	}
	
	/// <summary>
	/// Copies only the RenderSettings values from the given profile; lightmaps and probes are left
	/// to the caller.
	/// </summary>
	public void ResumMianCity (RenderInfo _renderInfo)
	{
		RenderSettings.fog = _renderInfo.fog;
		RenderSettings.fogColor = _renderInfo.fogColor;
		RenderSettings.fogMode = _renderInfo.fogmode;
		RenderSettings.fogDensity = _renderInfo.fogDensity;
		RenderSettings.fogStartDistance = _renderInfo.linearFogStart;
		RenderSettings.fogEndDistance = _renderInfo.linearFogEnd;
		RenderSettings.ambientLight = _renderInfo.ambientLight;
		RenderSettings.skybox = _renderInfo.skyboxMaterial;
		RenderSettings.haloStrength = _renderInfo.haloStrength;
		RenderSettings.flareStrength = _renderInfo.flareStrength;
		RenderSettings.flareFadeSpeed = _renderInfo.flareFadeSpeed;
	}
	
	/// <summary>
	/// The LM camp gets a single far map, with slot 1 present but null so the array length stays 2.
	/// Every other camp value takes the BL branch with two maps and the BL probes.
	/// </summary>
	public void Resume ()
	{
        if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            ResumMianCity(_renderInfoLM);
            LightmapData[] datas = new LightmapData[2];
            LightmapData l = new LightmapData();
            l.lightmapFar = lightmapfarMiancityLM;
            LightmapData l1 = new LightmapData();
            l1.lightmapFar = null;
            datas[0] = l;
            datas[1] = l1;
            LightmapSettings.lightmaps = datas;
            LightmapSettings.lightProbes = lightProbesMainCityLm;
        }
        else
        {
            ResumMianCity(_renderInfoBL);
            LightmapData[] datas = new LightmapData[2];
            LightmapData l = new LightmapData();
            l.lightmapFar = lightmapfarMiancityBL0;
            LightmapData l1 = new LightmapData();
            l1.lightmapFar = lightmapfarMiancityBL1;
            datas[0] = l;
            datas[1] = l1;
            LightmapSettings.lightmaps = datas;
            LightmapSettings.lightProbes = lightProbesMainCityBL;
        }
	}
}

/// <summary>
/// Serializable so each profile can be edited in the Inspector; the initializers act as defaults
/// for unset fields.
/// </summary>
[System.Serializable]
public class RenderInfo
{
	public bool fog = true;
	public Color fogColor = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	public FogMode fogmode = FogMode.Linear;
	public float fogDensity = 1f;
	public float linearFogStart;
	public float linearFogEnd = 300;
	public Color ambientLight = new Color (0.2f, 0.2f, 0.2f, 1);
	public Material skyboxMaterial; 
	public float haloStrength = 0.5f;
	public float flareStrength = 1;
	public float flareFadeSpeed = 3;
}
