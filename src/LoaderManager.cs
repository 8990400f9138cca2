/*
 * Tracks version data and the asset manifests used for updating, choosing between a copy bundled
 * in Resources and a server copy saved on disk. LoadUpdateConfig reads the bundled VersionVerify,
 * the bundled LZMA-compressed Update manifest, and the server manifest under persistentDataPath in
 * the platform folder. The version getters prefer the server VersionVerify once SaveVersionVerify
 * has supplied one. UpdateResourceAsset and SaveResourceVersion change the server manifest, and
 * the save methods write it back to the same path. LatestVersion, LatestMD5 and IsLocalAsset
 * compare that manifest with the bundled one. Static helpers give the platform folder name, a file
 * URL prefix, LZMA packing and a single-byte XOR transform.
 */
using UnityEngine;
using System;
using System.IO;

using System.Collections.Generic;

public class VersionVerify
{
	public int		MainVersion;
	public int		SecondVersion;
	public string	PatchUrl = string.Empty;
	public string	NoticeUrl = string.Empty;
	public string	UpdateUrl = string.Empty;

	public string	CenterServerIP = string.Empty;
	public int		CenterServerPort;
}
/// <summary>
/// One manifest row, matched by its full Filename.
/// </summary>
public class AssetUpdate
{
	public int Size;
	public string MD5 = string.Empty;
	public string Filename = string.Empty;
}
public class UpdateConfig
{
	public int Version;
	public List<AssetUpdate> AssetList;

	public UpdateConfig()
	{
		AssetList=new List<AssetUpdate>();
	}
    
	/// <summary>
	/// A warning is logged when names match without their extensions, but only an exact Filename
	/// match rejects the new asset. An exact match is warned about first and then logged as an
	/// error.
	/// </summary>
	public void AddAssetUpdate(AssetUpdate newAsset)
	{
		string newFilename=Path.GetFileNameWithoutExtension(newAsset.Filename);
		foreach(AssetUpdate asset in AssetList)
		{
			string tempName=Path.GetFileNameWithoutExtension(asset.Filename);
			if(tempName==newFilename)
				Debug.LogWarning("build assetBundle has same name "+asset.Filename+"\t\t"+newAsset.Filename);
			if(newAsset.Filename==asset.Filename)
			{
				Debug.LogError("build Asset has same name "+asset.Filename);
				return;
			}
		}
		AssetList.Add(newAsset);
	}
	/// <summary>
	/// On an exact Filename match, MD5 and Size are updated in place and the list order is kept.
	/// Otherwise the asset is appended.
	/// </summary>
	public void UpdateAsset(AssetUpdate newAsset)
	{
		foreach(AssetUpdate asset in AssetList)
		{
			if(newAsset.Filename==asset.Filename)
			{
				asset.MD5=newAsset.MD5;
				asset.Size=newAsset.Size;
				return;
			}
		}
        AssetList.Add(newAsset);
    }
    /// <summary>
    /// Linear search on the exact Filename. Returns an empty string when the name is absent.
    /// </summary>
    public string GetAssetMD5(string name)
    {
        for (int i = 0; i < AssetList.Count; i++)
        {
            if (AssetList[i].Filename == name)
            {
                return AssetList[i].MD5;
            }
        }
        return string.Empty;
    }

    public AssetUpdate GetAsset(string name)
    {
        for (int i = 0; i < AssetList.Count; i++)
        {
            if (AssetList[i].Filename == name)
            {
                return AssetList[i];
            }
        }
        return null;
    }
}
public class LoaderManager : CsharpSingleton<LoaderManager>
{
	/// <summary>
	/// Set only through SaveVersionVerify, so the getters fall back to the bundled values until
	/// that call.
	/// </summary>
	private VersionVerify m_LocalVersion;
	private VersionVerify m_ServerVersion;
    
	private UpdateConfig m_LocalResource;
	/// <summary>
	/// Manifest of assets downloaded and saved under persistentDataPath, which UpdateResourceAsset
	/// changes in memory.
	/// </summary>
	private UpdateConfig m_ServerResource;
    
	public void LoadUpdateConfig()
	{
		TextAsset vvConfig=Resources.Load<TextAsset>("VersionVerify");
		if(null!=vvConfig)
		{
			m_LocalVersion=JsonHelper.ToObject<VersionVerify>(vvConfig.bytes);
		}

		// The saved manifest is read as it is, while the bundled one below must be
		// LZMA-decompressed first.
		m_ServerResource=JsonHelper.ReadFileToObject<UpdateConfig> (FileHelper.PathCombine(Application.persistentDataPath,new string[]{Platform,"Update.bytes"}));

		TextAsset localUpdate=Resources.Load<TextAsset>("Update");
		if(null!=localUpdate)
		{
			m_LocalResource=JsonHelper.ToObject<UpdateConfig>(DecompressFileLZMA(localUpdate.bytes));
		}
	}
	/// <summary>
	/// Each getter prefers the server copy, then the bundled one, then 0 or an empty string.
	/// </summary>
	public int MainVersion
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.MainVersion;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.MainVersion;
			return 0;
		}
	}

	public int SecondVersion
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.SecondVersion;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.SecondVersion;
			return 0;
		}
	}
	public string PatchUrl
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.PatchUrl;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.PatchUrl;
			return string.Empty;
		}
	}
	public string NoticeUrl
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.NoticeUrl;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.NoticeUrl;
			return string.Empty;
		}
	}
	public string CenterServerIP
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.CenterServerIP;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.CenterServerIP;
			return string.Empty;
		}
	}
	public int CenterServerPort
	{
		get
		{
			if(m_ServerVersion!=null)
				return m_ServerVersion.CenterServerPort;
			else if(m_LocalVersion!=null)
				return m_LocalVersion.CenterServerPort;
			return 0;
		}
	}
	public void SaveVersionVerify(VersionVerify vv)
	{
		if(vv==null)
			return;
		m_ServerVersion=vv;
	}
	/// <summary>
	/// Updates the manifest in memory first, creates the platform folder if it is missing, then
	/// rewrites the whole Update.bytes file.
	/// </summary>
	public void SaveResourceAsset(AssetUpdate asset)
	{
		UpdateResourceAsset(asset);
		if (!Directory.Exists(Path.Combine(Application.persistentDataPath,Platform)))
			Directory.CreateDirectory(Path.Combine(Application.persistentDataPath,Platform));
		JsonHelper.WriteObjectToFile<UpdateConfig>(m_ServerResource,FileHelper.PathCombine(Application.persistentDataPath,new string[]{Platform,"Update.bytes"}));
	}
	public void SaveResourceVersion(int version)
	{
		// Creates an empty manifest so a version can be recorded before any asset has been saved.
		if (m_ServerResource == null) {
			m_ServerResource=new UpdateConfig();
		}
		
		m_ServerResource.Version=version;
		if (!Directory.Exists(Path.Combine(Application.persistentDataPath,Platform)))
			Directory.CreateDirectory(Path.Combine(Application.persistentDataPath,Platform));
		JsonHelper.WriteObjectToFile<UpdateConfig>(m_ServerResource,FileHelper.PathCombine(Application.persistentDataPath,new string[]{Platform,"Update.bytes"}));
	}
	
	/// <summary>
	/// Returns the higher version, counting a missing manifest as 0.
	/// </summary>
	public int LatestVersion()
	{
		int serverVersion=0;
		if(m_ServerResource != null)
			serverVersion=m_ServerResource.Version;
		int localVersion=0;
		if(m_LocalResource!=null)
			localVersion=m_LocalResource.Version;
		if(serverVersion>localVersion)
			return serverVersion;
		else
			return localVersion;
	}
	public string LatestMD5(string filename)
	{
		int localVersion=0;
		string localMD5=string.Empty;
		if(m_LocalResource!=null)
		{
			localVersion=m_LocalResource.Version;
			localMD5=m_LocalResource.GetAssetMD5(filename);
		}
		string serverMD5=string.Empty;
		int serverVersion=0;
		if(m_ServerResource != null)
		{
			serverVersion=m_ServerResource.Version;
			serverMD5=m_ServerResource.GetAssetMD5(filename);
		}
		// A tie goes to the bundled manifest. For example, local 3 and server 3 return the local
		// MD5, while server 4 returns the server MD5, which is empty if the server manifest lacks
		// the file.
		if(localVersion>=serverVersion)
			return localMD5;
		else
			return serverMD5;
	}
	public void UpdateResourceAsset(AssetUpdate asset)
	{
		if(asset == null)
			return;
		if (m_ServerResource == null) {
			m_ServerResource=new UpdateConfig();
		}

		// Removes the first exact match and then appends, so an updated asset moves to the end of
		// the list.
		for(int i=0;i<m_ServerResource.AssetList.Count;i++)
		{
			if(m_ServerResource.AssetList[i].Filename==asset.Filename)
			{
				m_ServerResource.AssetList.RemoveAt(i);
				break;
            }
        }
        m_ServerResource.AssetList.Add(asset);
    }
    
    public bool IsLocalAsset(string filename)
	{
		int localVersion=0;
		string localMD5=string.Empty;
		if(m_LocalResource!=null)
		{
			localVersion=m_LocalResource.Version;
			localMD5=m_LocalResource.GetAssetMD5(filename);
		}
		string serverMD5=string.Empty;
		int serverVersion=0;
		if(m_ServerResource != null)
		{
			serverVersion=m_ServerResource.Version;
			serverMD5=m_ServerResource.GetAssetMD5(filename);
		}
		// The bundled copy counts as current when its manifest version is at least the server's,
		// or when both MD5s match. For example, local 2 and server 5 with equal MD5s still give
		// true.
		return localVersion>=serverVersion||localMD5==serverMD5;
    }

    public static string Platform
    {
        get
        {
            // Device builds map straight to a folder. Elsewhere the PSTestSetting flags decide,
            // and the iPhone flag is checked first.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return "IPhoneRes";
            else if (Application.platform == RuntimePlatform.Android)
                return "AndroidRes";
            else if (Application.platform == RuntimePlatform.OSXEditor)
            {
                if (PSTestSetting.IphoneMode)
                    return "IPhoneRes";
                else if (PSTestSetting.AndroidMode)
                    return "AndroidRes";
				else
					return "OSXRes";

            }
            else
            {
                if (PSTestSetting.IphoneMode)
                    return "IPhoneRes";
                else if (PSTestSetting.AndroidMode)
                    return "AndroidRes";
                else
                    return "WindowsRes";
            }
        }
    }
    /// <summary>
    /// Gives three slashes on the Windows editor and two elsewhere, for building file URLs.
    /// </summary>
    public static string prefixPersistent
    {
        get
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
                return "file:///";
            else
                return "file://";
        }
    }
    public static bool Editor
    {
        get
        {
            return false;
        }
    }
    
    private static byte cryptoKey = 0x4d; // 'M';
    /// <summary>
    /// The output layout is 5 coder-property bytes, then the 8-byte input length from BitConverter,
    /// then the compressed data. That 13-byte header is what the decompressor reads back. Null or
    /// empty input gives an empty array.
    /// </summary>
    public static byte[] CompressFileLZMA(byte[] inputBuf)
    {
        byte[] outputBuf = new byte[] { };
        if (ArrayHelper.IsNullOrEmpty<byte>(inputBuf)) { return outputBuf; }
            
        SevenZip.Compression.LZMA.Encoder coder = new SevenZip.Compression.LZMA.Encoder();
        using (MemoryStream inputStream = new MemoryStream(inputBuf))
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                coder.WriteCoderProperties(outputStream);
                outputStream.Write(BitConverter.GetBytes((long)inputStream.Length), 0, 8);
                coder.Code(inputStream, outputStream, inputStream.Length, -1, null);

                outputBuf = outputStream.ToArray();
            }
        }
        return outputBuf;
    }

    public static byte[] DecompressFileLZMA(byte[] inputBuf)
    {
        // Wraps the array in a MemoryStream and delegates.
        return DecompressFileLZMA(new MemoryStream(inputBuf));
    }

    public static byte[] DecompressFileLZMA(Stream inputStream)
    {
        byte[] outputBuf = new byte[] { };

        // Anything shorter than the 13-byte header gives an empty array.
        if (inputStream == null || inputStream.Length < 13) { return outputBuf; }

        SevenZip.Compression.LZMA.Decoder coder = new SevenZip.Compression.LZMA.Decoder();
        byte[] properties = new byte[5];
        inputStream.Read(properties, 0, 5);
        byte[] byte8 = new byte[8];
        inputStream.Read(byte8, 0, 8);
        Int64 lret = BitConverter.ToInt64(byte8, 0);

        // The stream is sized from the length stored in the header, which also tells the decoder
        // how many bytes to produce.
        using (MemoryStream outputStream = new MemoryStream((int)lret))
        {
            coder.SetDecoderProperties(properties);
            coder.Code(inputStream, outputStream, inputStream.Length, lret, null);
            outputBuf = outputStream.GetBuffer();
        }
        return outputBuf;
    }

    /// <summary>
    /// XORs each byte in place and returns the same array. Decrypt does the identical operation, so
    /// applying both restores the input.
    /// </summary>
    public static byte[] Encrypt(byte[] input)
    {
        for (int i = 0; i < input.Length; i++)
        {
            input[i] = (byte)(input[i] ^ cryptoKey);
        }
        return input;
    }

    public static byte[] Decrypt(byte[] input)
    {
        for (int i = 0; i < input.Length; i++)
        {
            input[i] = (byte)(input[i] ^ cryptoKey);
        }
        return input;
    }
}
