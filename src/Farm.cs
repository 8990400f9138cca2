/*
 * Turns a click on the world map into a raycast against the "Default" layer, then picks a handler
 * from the name of the object that was hit. Each handler compares the player's level with an
 * unlock level read from config. If the level is too low, it shows a formatted tip and stops.
 * Otherwise it ends the matching "Valley" guide step and then either loads the pet scene or raises
 * an event for whoever subscribed. Start plays the map music.
 */
using System;
using UnityEngine;

public class Farm : MonoBehaviour
{
	public delegate void VoidHandler();
	public event Farm.VoidHandler On_BtnMine;
	public event Farm.VoidHandler On_BtnProduct;
	private void Start()
	{
		CsharpSingleton<PSMusicManager>.Instance.Play("shijieditu");
	}
	public void OnClick()
	{
		// Without a main camera there is no way to turn the mouse position into a ray, so the
		// click is ignored.
		if (null == Camera.main)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 1000f, LayerMaskExtensions.NamesToMask(new string[]
		{
			"Default"
		})))
		{
			GameObject gameObject = raycastHit.collider.gameObject;
			// The name checks run in order, so a hit object whose name contains both "Pet" and
			// "Mine" goes to OnPet only.
			if (gameObject.name.Contains("Pet"))
			{
				this.OnPet();
			}
			else if (gameObject.name.Contains("Mine"))
			{
				this.OnMine();
			}
			else if (gameObject.name.Contains("Product"))
			{
				this.OnProduct();
			}
		}
	}
	private void OnPet()
	{
		NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("anniu1"));
		// The config value is a float rounded to the nearest int, e.g. 9.6 becomes 10, so a level
		// 9 player gets the tip.
		int num = Mathf.RoundToInt(CsharpSingleton<DataLoad>.Instance.GetEnumGlobal("SheepUnlock").Value);
		if (PlayerData.Instance.Level < num)
		{
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Farm1"), new object[]
			{
				num
			}), true, TipsType.None);
			return;
		}
		// The guide step is closed before the scene load starts.
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Valley", "Pet");
		SceneCommon.Instance.LoadScene("UI_Pet");
	}
	private void OnMine()
	{
		int num = Mathf.RoundToInt(CsharpSingleton<DataLoad>.Instance.GetEnumGlobal("MineLevel").Value);
		if (PlayerData.Instance.Level < num)
		{
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Farm2"), new object[]
			{
				num
			}), true, TipsType.None);
			return;
		}
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Valley", "Mine");
		// If nobody subscribed, the guide step is still ended but nothing else happens.
		if (this.On_BtnMine != null)
		{
			this.On_BtnMine();
		}
	}
	private void OnProduct()
	{
		int num = Mathf.RoundToInt(CsharpSingleton<DataLoad>.Instance.GetEnumGlobal("ForgeLevel").Value);
		if (PlayerData.Instance.Level < num)
		{
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Farm3"), new object[]
			{
				num
			}), true, TipsType.None);
			return;
		}
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Valley", "Works");
		if (this.On_BtnProduct != null)
		{
			this.On_BtnProduct();
		}
	}
}
