using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The static tables, loaded as the start loads them (SceneStart: LoaderManager, then DataLoad.LoadAllFiles).
public class TableTests
{
    static DataLoad Data => CsharpSingleton<DataLoad>.Instance;

    [Fact]
    public void TheStartOpensEveryTableAndTheJobsFindTheirRows()
    {
        Play.Boot();
        // every bundled table parsed (its checksum is stored only then)
        var read = (Dictionary<string, string>)typeof(DataLoad).GetField("m_AssetMD5", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Data);
        Assert.All(Directory.GetFiles("Assets/Resources/Data/Game/txt", "*.csv"), f => Assert.True(read.ContainsKey(Path.GetFileNameWithoutExtension(f)), f));

        Assert.Equal("Gold", Data.GetItemData(1).Name);
        Job knight = Data.GetJob(1001);
        Assert.Equal(new[] { "Slash", "Shield Bash", "Guard" }, new[] { knight.AttackSkill, knight.UltraSkill, knight.TalentID1 }.Select(id => Data.GetSkill(id).name));
        Assert.Equal(new[] { 1001, 1002 }, Data.GetEctypeSortFromChapter(1, EctypeType.Normal).Select(e => e.ectypeId).Take(2));
        Assert.NotNull(Data.GetChapter(1, EctypeType.Normal));
        Ectype tower = Data.GetEctype(1002);
        Assert.Equal("Mage Master", tower.SessionMonster[2][5].name); // its second group, 1003, holds the boss at position 5
        Assert.Equal(3, tower.SessionLevel[2]);
        Assert.Equal("Mage Master", tower.GetBoss().name);
        Assert.Equal("First Steps", Data.GetTask(1).TaskName);
        Assert.Equal(10, Data.GetShopRefreshCost(1).DiamondCost);
        Assert.Equal("Loading...", Data.GetClientTips("Loading"));
        Assert.Contains(Data.GetStarAward(1), Data.GetStarAwardByChapter(1, EctypeType.Normal));
    }

    // A table newer than the bundled one is read from persistentDataPath, XOR-encrypted, with its patch; a failed open keeps the previous rows.
    [Fact]
    public void DownloadedTableWithPatchReplacesRowsAndAFailedOpenKeepsThePrevious()
    {
        Play.Boot();
        LoaderManager loader = CsharpSingleton<LoaderManager>.Instance;
        string dir = Path.Combine(Application.persistentDataPath, LoaderManager.Platform);
        Directory.CreateDirectory(dir);
        string main = File.ReadAllText("Assets/Resources/Data/Game/txt/StarAward.csv").TrimEnd() + "\n901,1,1,9,1,900,,,,,,,,\n";
        System.Action<string, string> download = (name, text) => File.WriteAllBytes(Path.Combine(dir, name), LoaderManager.Encrypt(Encoding.UTF8.GetBytes(text)));
        download("StarAward.data", main);
        // the patch's own header is skipped: its cells go by the main file's column order; a short row leaves the rest empty, extra cells are dropped
        download("StarAwardPatch.data", "patch\nA,B,C\n1,0,1,3,2,50\n902,1,1,3,1,5,,,,,,,,,99,99\n");
        TaskData task = Data.GetTask(1);
        int second = Data.GetStarAward(2).Number1, first = Data.GetStarAward(1).Number1;
        loader.SaveResourceVersion(loader.LatestVersion() + 1);
        loader.SaveResourceAsset(new AssetUpdate { Filename = "StarAward.data", MD5 = "a" });
        loader.SaveResourceAsset(new AssetUpdate { Filename = "StarAwardPatch.data", MD5 = "a" });
        try
        {
            loader.LoadUpdateConfig(); // the update list comes back from persistentDataPath
            Data.LoadAllFiles();
            Assert.Equal(new[] { new KeyValuePair<int, int>(2, 50) }, Data.GetStarAward(1).ListRewards);
            Assert.Equal(second, Data.GetStarAward(2).Number1); // a main-file row
            Assert.Equal(new[] { 901, 902 }, Data.GetStarAwardByChapter(1, EctypeType.Hard).Select(s => s.Index).Where(i => i > 900).OrderBy(i => i));
            Assert.Equal(5, Data.GetStarAward(902).Number1);
            Assert.Same(task, Data.GetTask(1)); // an unchanged table is not read again

            // a newer checksum whose file is missing: the open fails and the rows stay
            loader.SaveResourceAsset(new AssetUpdate { Filename = "StarAward.data", MD5 = "b" });
            File.Delete(Path.Combine(dir, "StarAward.data"));
            StarAward hard = Data.GetStarAward(901);
            Data.LoadAllFiles();
            Assert.Same(hard, Data.GetStarAward(901));
            // nothing was stored for the failed read, so the next load tries again
            download("StarAward.data", main.Replace("901,1,1,9,1,900", "903,1,1,9,1,900"));
            Data.LoadAllFiles();
            Assert.Null(Data.GetStarAward(901));
            Assert.Equal(900, Data.GetStarAward(903).Number1);
        }
        finally
        {
            loader.SaveResourceAsset(new AssetUpdate { Filename = "StarAward.data", MD5 = "" });
            loader.SaveResourceAsset(new AssetUpdate { Filename = "StarAwardPatch.data", MD5 = "" });
            Data.LoadAllFiles();
        }
        Assert.Null(Data.GetStarAward(903)); // the bundled table is back
        Assert.Equal(first, Data.GetStarAward(1).Number1);
    }

    // The bundled update list is LZMA-compressed JSON (LoadUpdateConfig); LoaderManager's coder frames it with the properties and the length.
    [Fact]
    public void UpdateListSurvivesLoaderManagersCompression()
    {
        byte[] json = Encoding.UTF8.GetBytes(LitJson.JsonMapper.ToJson(new UpdateConfig { Version = 7, AssetList = { new AssetUpdate { Filename = "item.data", MD5 = "m" } } }));
        UpdateConfig back = JsonHelper.ToObject<UpdateConfig>(LoaderManager.DecompressFileLZMA(LoaderManager.CompressFileLZMA(json)));
        Assert.Equal(7, back.Version);
        Assert.Equal("m", back.GetAssetMD5("item.data"));
        Assert.Empty(LoaderManager.DecompressFileLZMA(new byte[12]));
    }
}
