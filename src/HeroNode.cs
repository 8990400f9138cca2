/*
 * Serializable holder grouping a hero entry's root object, avatar, name, rank, fighting, level and
 * speak labels, plus speak up/down sprites.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroNode
{
	public GameObject m_GameObject;

	public GameObject m_Avtar;

	public UILabel m_LabelName;

	public UILabel m_LabelRank;

	public UILabel m_LabelFighting;

	public UILabel m_LabelLevel;

	public UILabel m_LabelSpeak;

	public UISprite m_SpriteSpeakUp;

	public UISprite m_SpriteSpeakDown;
}
