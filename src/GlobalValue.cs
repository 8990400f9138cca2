/*
 * Fixed times of day for timed events, each a TimeSpan measured from midnight, and a fixed scale
 * and rotation for an avatar.
 */
using System;
using UnityEngine;

public static class GlobalValue
{
    public static readonly TimeSpan LuanchGuildBossStart = new TimeSpan(12, 0, 0);
    /// <summary>
    /// Each start and end pair marks one daily window, here 12:00 to 14:00.
    /// </summary>
    public static readonly TimeSpan LuanchGuildBossEnd = new TimeSpan(14, 0, 0);
    public static readonly TimeSpan DinnerGuildBossStart = new TimeSpan(19, 0, 0);
    public static readonly TimeSpan DinnerGuildBossEnd = new TimeSpan(21, 0, 0);
    public static readonly TimeSpan TimeWorldBossStart = new TimeSpan(20, 0, 0);
    /// <summary>
    /// A thirty-minute window, 20:00 to 20:30.
    /// </summary>
    public static readonly TimeSpan TimeWorldBossEnd = new TimeSpan(20, 30, 0);
    public static readonly TimeSpan TimeLuanchAwardStart = new TimeSpan(12, 0, 0);
    public static readonly TimeSpan TimeLuanchAwardEnd = new TimeSpan(14, 0, 0);
    public static readonly TimeSpan TimeDinnerAwardStart = new TimeSpan(18, 0, 0);
    public static readonly TimeSpan TimeDinnerAwardEnd = new TimeSpan(20, 0, 0);
    public static readonly TimeSpan TimePetRaceStartTime = new TimeSpan(10, 0, 0);
    public static readonly TimeSpan TimePetRaceEndTime = new TimeSpan(22, 0, 0);
    public static readonly Vector3 EmbatteIslandAvtarScale = Vector3.one;
    /// <summary>
    /// A 180-degree turn about the y axis, which turns the avatar to face the opposite way.
    /// </summary>
    public static readonly Vector3 EmbatteIslandAvtarEuler = new Vector3(0f, 180f, 0f);
}
