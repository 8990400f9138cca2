using System;
using UnityEngine;

/// <summary>
/// Frame animations of a sprite: the sprite's name steps through a list of atlas names, one every interval.
/// The player rides on the sprite's own object, so a new play replaces the one running there.
/// </summary>
public class UISpriteSequences : MonoBehaviour
{
    private UISprite _sprite;
    private string[] _names;
    private float _interval;
    private float _time;
    private int _index;
    private bool _loop;
    private Action _onEnd;

    public static void PlayLoop(UISprite sprite, string[] names, float interval)
    {
        Play(sprite, names, interval, true, null);
    }

    // plays once, then the sprite and its effect hide
    public static void PlaySequences(UISprite sprite, GameObject effect, string[] names, float interval)
    {
        Play(sprite, names, interval, false, () =>
        {
            sprite.SetActiveEx(false);
            effect.SetActiveEx(false);
        });
    }

    // plays once and keeps the last frame; the award shows after it when there is one
    public static void PlaySequencesSingle(UISprite sprite, UISprite award, string[] names, float interval, bool showAward)
    {
        award.SetActiveEx(false);
        Play(sprite, names, interval, false, () => award.SetActiveEx(showAward));
    }

    // plays once, then the effect hides
    public static void PlaySequencesHammerEffect(UISprite sprite, string[] names, float interval)
    {
        Play(sprite, names, interval, false, () => sprite.SetActiveEx(false));
    }

    private static void Play(UISprite sprite, string[] names, float interval, bool loop, Action onEnd)
    {
        if (sprite == null || names == null || names.Length == 0)
        {
            return;
        }
        UISpriteSequences player = sprite.gameObject.GetOrAddComponent<UISpriteSequences>();
        player._sprite = sprite;
        player._names = names;
        player._interval = interval;
        player._time = 0f;
        player._index = 0;
        player._loop = loop;
        player._onEnd = onEnd;
        player.enabled = true;
        sprite.SetSpriteEx(names[0], true);
    }

    void Update()
    {
        if (_names == null)
        {
            return;
        }
        _time += Time.deltaTime;
        if (_time < _interval)
        {
            return;
        }
        _time = 0f;
        _index++;
        if (_index >= _names.Length)
        {
            if (!_loop)
            {
                enabled = false;
                Action onEnd = _onEnd;
                _onEnd = null;
                if (onEnd != null)
                {
                    onEnd();
                }
                return;
            }
            _index = 0;
        }
        _sprite.SetSpriteEx(_names[_index], true);
    }
}
