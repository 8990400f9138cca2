extern alias server;
using System;
using System.Linq;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void Explore()
    {
        Play.InCity();
        var p = PlayerData.Instance;
        Play.Until(() => false, 1);
        Console.WriteLine("ITEMS " + string.Join(",", p.ItemList.Select(k => k.Key + ":" + (int)k.Value.ItemID + "x" + (int)k.Value.ItemNum)));
        Console.WriteLine("MASTERS " + string.Join(",", p.MasterList.Select(k => k.Key + ":" + k.Value.Profession + " L" + k.Value.Level)));
        Console.WriteLine("RET " + string.Join(",", p.RetinueList.Select(k => k.Key + ":" + k.Value.Profession + " L" + k.Value.Level)));
        Console.WriteLine("ARR " + string.Join(",", p.m_ArrayList.Select(k => k.Key + ":[" + string.Join(";", k.Value.Select(f => f.Key + "=" + f.Value.HeroIndex + "/" + string.Join("|", f.Value.PartEquip.Select(e => e.Key + ">" + e.Value)))) + "]")));
        Console.WriteLine("MAIL " + CsharpSingleton<Maildata>.Instance._DicMailDate.Count + " FRIENDS " + CsharpSingleton<FriendData>.Instance.m_FriendList.Count + " APPLY " + CsharpSingleton<FriendData>.Instance.m_ApplyList.Count);
        var g = CsharpSingleton<GuildData>.Instance;
        Console.WriteLine("GUILD " + g.GuildID + " " + g.Contribute);
        int n = 0;
        MessageHandler<clientmsg.msgRefreshAction>.DelegateProcess h = m => n++;
        MessageDispatcher.msgRefreshAction += h;
        var clients = (System.Collections.IList)typeof(server::Program).GetField("Clients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Console.WriteLine("CLIENTS " + clients.Count + " center " + ServerMsg.Instance.GetSocketState() + " login " + LoginMsg.Instance.GetSocketState() + " game " + NetMsg.Instance.GetSocketState());
        server::Program.Push("msgRefreshAction", "{\"action\":33}");
        Play.Until(() => false, 1);
        Console.WriteLine("PUSHED " + n + " action " + p.Action);
        MessageDispatcher.msgRefreshAction -= h;
        Console.WriteLine("TASK " + string.Join(",", p.m_MainTask.Keys) + " SHOP " + (p.GetShop(clientmsg.enumShopType.enumShopType_Comm)?.Goods.Count));
    }
}
