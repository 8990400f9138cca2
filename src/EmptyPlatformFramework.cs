/*
 * Creates a persistent device id on first run, stored as "pc" plus a new GUID, and reuses it on
 * later runs. Also sets a fixed channel and inner channel.
 */
using UnityEngine;
using System;

public class EmptyPlatformFramework : PlatformFramework
{
    public EmptyPlatformFramework()
    {
    }

    public override void Init()
    {
        // 初始化虚拟一个设备编号，免得发送设备信息的接口不好使了
        if (false == UnityEngine.PlayerPrefs.HasKey("VelvovikHeiLongDeviceNum"))
        {
            UnityEngine.PlayerPrefs.SetString("VelvovikHeiLongDeviceNum", string.Format("pc{0}", System.Guid.NewGuid().ToString()));
            // Saves at once, so the new id is written to storage right away.
            UnityEngine.PlayerPrefs.Save();
        }
        _deviceId = UnityEngine.PlayerPrefs.GetString("VelvovikHeiLongDeviceNum");

        _channel = "BELRENIX";
        _innerChannel = "BELRENIX";
    }
}
