/*
 * Drives a walking main-city character that can be shown or hidden, pins its UI and speech panel
 * to it on screen, and at intervals shows a random shop line. SelfStart anchors the UI once;
 * Update runs the speech timer before the base update.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Net.Mail;

public class MaincitySecretWalker : MainCityWalkControl
{
	[SerializeField] private Transform _transUI;
	[SerializeField] private Camera CameraUI;
	[SerializeField] private Camera CameraMain;
	
	[SerializeField] private GameObject _SpeakPanelGo;
	[SerializeField] private UILabel _LabelSpeak;
	/// <summary>
	/// Lets Appear and Disappear return early when the character is already in the requested state.
	/// </summary>
	private bool _IsAppear = false;
	protected override void SelfStart()
	{
		this.PlayShadowEffect();
		this.FixUI();
	}
	float _SpeakTime = 10f;
	/// <summary>
	/// Starting equal to _SpeakTime makes the first Update speak at once.
	/// </summary>
	float _CurTime = 10f;
	
	public void SetModel()
	{

	}
	public void Appear()
	{
		if (_IsAppear)
		{
			return;
		}
		this.StartWalk();
		_transUI.SetActiveEx(true);
		_SpeakPanelGo.SetActiveEx(true);
		_IsAppear = true;
	}
	public void Disappear()
	{
		if(!_IsAppear)
		{
			return;
		}
		this.StopWalk();
		_transUI.SetActiveEx(false);
		_SpeakPanelGo.SetActiveEx(false);
		_IsAppear = false;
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
			// Integer Range excludes its maximum, so the next wait is 5 to 49 seconds.
			_SpeakTime = UnityEngine.Random.Range(5, 50) * 1f;
			this.Speak();
		}
		base.Update();
	}
	void FixUI()
	{
		// If any of these three is missing, neither the UI nor the speech panel is anchored.
		if(null == _transUI || null == CameraUI || null == CameraMain)
		{
			return;
		}
		PetUIFix fix = _transUI.gameObject.GetOrAddComponent<PetUIFix>();
		fix.Init(CameraUI, CameraMain, this.transform, 0f);

		if (null == _SpeakPanelGo)
		{
			return;
		}
		Transform head = this.transform.GetBestAllChild("Bip01 HeadNub");
		if (null == head)
		{
			return;
		}
		PetUIFix speakFix = _SpeakPanelGo.GetOrAddComponent<PetUIFix>();
		speakFix.Init(CameraUI, CameraMain, head, 0f);
	}
	void Speak()
	{
		// Integer Range gives 1, 2 or 3, matching the three cases.
		var rand = UnityEngine.Random.Range(1, 4);
		switch (rand)
		{
			case 1:
				_LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("ShopText1"));
				break;
			case 2:
				_LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("ShopText2"));
				break;
			case 3:
				_LabelSpeak.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("ShopText3"));
				break;

		}
		_LabelSpeak.SetActiveEx(false);
		_LabelSpeak.SetActiveEx(true);
	}
}
