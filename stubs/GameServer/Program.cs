// Stand-in of the game's server: the client's framing, each request answered with the reply the client waits for, built from seed.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading;

public static class Program
{
    static readonly Assembly Msgs = typeof(clientmsg.ClientInit).Assembly;
    static readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
    static readonly List<NetworkStream> Clients = new List<NetworkStream>();
    static readonly Dictionary<string, int> Turns = new Dictionary<string, int>();
    static JsonObject Seed;
    static readonly JsonSerializerOptions Json = new JsonSerializerOptions
    {
        PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
        NumberHandling = JsonNumberHandling.AllowReadingFromString,
        Converters = { new JsonStringEnumConverter() },
    };

    static TcpListener Listener;

    static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : null);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 3);
            if (parts[0] == "push" && parts.Length > 1 && !Push(parts[1], parts.Length > 2 ? parts[2] : null)) Console.WriteLine("unknown type " + parts[1]);
        }
        Thread.Sleep(Timeout.Infinite); // with no input left (run in the background) it goes on serving
    }

    // Loads the seed (the sample beside the program when none is named) and listens, once; a later call only changes the seed.
    public static void Start(string seedPath)
    {
        string dir = AppContext.BaseDirectory;
        Seed = JsonNode.Parse(File.ReadAllText(seedPath ?? Path.Combine(dir, "seed.json"))).AsObject();
        lock (Turns) Turns.Clear();
        Replies.Clear();
        // request -> reply: the type a method sends together with the ShowLoading<Reply> it waits for
        foreach (string file in new[] { "NetMsg.cs", "ServerMsg.cs", "LoginMsg.cs" })
            foreach (string method in Regex.Split(File.ReadAllText(Path.Combine(dir, file)), @"\n\s*(?:public|private|protected)\s[^\n;=]*\("))
            {
                Match reply = Regex.Match(method, @"ShowLoading\s*<\s*(?:clientmsg\.)?(\w+)\s*>");
                if (!reply.Success) continue;
                foreach (Match req in Regex.Matches(method, @"new\s+(?:clientmsg\.)?(\w+)\s*[({]"))
                    if (MsgType(req.Groups[1].Value) != null && !Replies.ContainsKey(req.Groups[1].Value))
                        Replies[req.Groups[1].Value] = reply.Groups[1].Value;
            }
        foreach (var pair in Seed["replies"]?.AsObject() ?? new JsonObject())
            Replies[pair.Key] = (string)pair.Value;
        if (Listener != null) return;
        int port = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "VersionVerify.json")))["CenterServerPort"].GetValue<int>();
        Listener = new TcpListener(IPAddress.Loopback, port);
        Listener.Start();
        Console.WriteLine("GameServer on 127.0.0.1:" + port + ", " + Replies.Count + " request/reply pairs");
        new Thread(() => { while (true) { TcpClient c = Listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
    }

    // Sends a notification of that type (from the JSON, else from the seed) to every client.
    public static bool Push(string type, string json)
    {
        object msg = Build(type, json != null ? JsonNode.Parse(json) : null, null);
        if (msg == null) return false;
        lock (Clients) foreach (NetworkStream s in Clients.ToArray()) Send(s, msg);
        return true;
    }

    static Type MsgType(string name)
    {
        Type t = Msgs.GetType("clientmsg." + name);
        return t != null && typeof(ProtoBuf.IExtensible).IsAssignableFrom(t) ? t : null;
    }

    static object Build(string name, JsonNode json, object request, bool deep = false)
    {
        Type t = MsgType(name);
        if (t == null) return null;
        json = json ?? Seed[name];
        // a list in the seed gives one reply after the other, the last one for good
        if (json is JsonArray turns) lock (Turns) { Turns.TryGetValue(name, out int i); Turns[name] = i + 1; json = turns[Math.Min(i, turns.Count - 1)]; }
        // a time written "now" or "now-3600" (an hour before) is taken as the answer is built, so the seed's times do not go stale
        if (json != null) json = JsonNode.Parse(Regex.Replace(json.ToJsonString(), @"""now([+-]\d+)?""", m => { long.TryParse(m.Groups[1].Value, out long s); return (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + s).ToString(); }));
        object msg = json != null ? json.Deserialize(t, Json) : Activator.CreateInstance(t);
        if (request != null) Copy(msg, request, json as JsonObject, deep);
        return msg;
    }

    // the request's same-named fields go into the reply where the seed does not set them; deep: into its messages too
    static void Copy(object msg, object request, JsonObject seeded, bool deep)
    {
        foreach (PropertyInfo p in msg.GetType().GetProperties())
        {
            if (seeded != null && seeded.ContainsKey(p.Name)) { if (deep && seeded[p.Name] is JsonObject inner && p.GetValue(msg) is ProtoBuf.IExtensible m) Copy(m, request, inner, deep); continue; }
            PropertyInfo q = request.GetType().GetProperty(p.Name);
            if (q == null || q.PropertyType != p.PropertyType) continue;
            if (p.CanWrite) p.SetValue(msg, q.GetValue(request));
            else if (p.GetValue(msg) is IList list) foreach (object o in (IList)q.GetValue(request)) list.Add(o);
        }
    }

    static void Serve(TcpClient client)
    {
        NetworkStream s = client.GetStream();
        lock (Clients) Clients.Add(s);
        try
        {
            byte[] head = new byte[4];
            while (Read(s, head, 4))
            {
                byte[] body = new byte[BitConverter.ToInt32(head, 0) - 4];
                if (!Read(s, body, body.Length)) break;
                NetCrypt.Decrypt(body, 1, body.Length - 1);
                int nameLen = BitConverter.ToInt32(body, 1);
                string name = Encoding.UTF8.GetString(body, 5, nameLen).TrimEnd('\0');
                Type t = Msgs.GetType(name);
                if (t == null) { Console.WriteLine("? " + name); continue; }
                object req = ProtoBuf.Serializer.NonGeneric.Deserialize(t, new MemoryStream(body, 5 + nameLen, body.Length - 5 - nameLen));
                string reply;
                Replies.TryGetValue(t.Name, out reply);
                Console.WriteLine("<- " + t.Name + " " + JsonSerializer.Serialize(req, t, Json) + (reply != null ? " -> " + reply : ""));
                if (reply != null) Send(s, Build(reply, null, req));
                // a reply that the real server sends after the answer (the seed's "then"), built with the request's fields
                string then = (string)Seed["then"]?[t.Name];
                if (then != null) Send(s, Build(then, null, req, true));
            }
        }
        catch (Exception e) { Console.WriteLine(e.Message); }
        lock (Clients) Clients.Remove(s);
        client.Close();
    }

    static bool Read(NetworkStream s, byte[] buf, int len)
    {
        for (int n = 0, r; n < len; n += r)
            if ((r = s.Read(buf, n, len - n)) <= 0) return false;
        return true;
    }

    static void Send(NetworkStream s, object msg)
    {
        var body = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(body, msg);
        byte[] name = Encoding.UTF8.GetBytes(msg.GetType().ToString() + "\0");
        var frame = new MemoryStream();
        frame.Write(BitConverter.GetBytes(9 + name.Length + (int)body.Length));
        frame.WriteByte(6);
        frame.Write(BitConverter.GetBytes(name.Length));
        frame.Write(name);
        body.WriteTo(frame);
        byte[] data = frame.ToArray();
        NetCrypt.Encrypt(data, 5, data.Length - 5);
        lock (s) s.Write(data, 0, data.Length);
        Console.WriteLine("-> " + msg.GetType().Name);
    }
}
namespace UnityEngine { } // lets the message files' unused "using UnityEngine;" resolve here
