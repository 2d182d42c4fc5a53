// Stand-in for the game's chat and leaderboard server, which isn't here. It speaks the client's
// format (网络类.本地客户端): 1024-byte packets of a 4-byte type, a 4-byte body length and the UTF-8 body.
// Type 0, the heartbeat, gets no answer; type 1, a chat line, goes to every connected client; types
// 2-17 carry a player's best (a level for 2-11, a time in days for 12-17) and are answered with the
// top ten of that type. The game sends no name, so a connection is a player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class GameServer : IDisposable
{
    public const int Port = 24000;
    const int PacketSize = 1024;

    readonly TcpListener listener;
    readonly object gate = new object();
    readonly Dictionary<int, NetworkStream> clients = new Dictionary<int, NetworkStream>();
    readonly Dictionary<(int type, int player), double> bests = new Dictionary<(int, int), double>();
    int players;

    public GameServer(int port = Port) => listener = new TcpListener(IPAddress.Loopback, port);

    public static void Main()
    {
        using var server = new GameServer();
        server.Start();
        Console.WriteLine($"game server stand-in listening on 127.0.0.1:{Port}");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        Task.Run(Accept);
    }

    public void Dispose()
    {
        listener.Stop();
        lock (gate)
            foreach (var c in clients.Values) c.Close();
    }

    async Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            int player = Interlocked.Increment(ref players);
            var stream = client.GetStream();
            lock (gate) clients[player] = stream;
            _ = Task.Run(() => Serve(player, stream));
        }
    }

    void Serve(int player, NetworkStream stream)
    {
        var packet = new byte[PacketSize];
        try
        {
            // Whole packets only: the game may send many in one write.
            while (true)
            {
                stream.ReadExactly(packet, 0, PacketSize);
                Handle(player, packet);
            }
        }
        catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException) { }
        finally
        {
            lock (gate) clients.Remove(player);
            stream.Close();
        }
    }

    void Handle(int player, byte[] packet)
    {
        int type = BitConverter.ToInt32(packet, 0);
        int length = BitConverter.ToInt32(packet, 4);
        if (length < 0 || length > PacketSize - 8) return;
        string body = Encoding.UTF8.GetString(packet, 8, length);
        if (type == 1)
        {
            byte[] line = Pack(1, $"道友{player}:{body}\n");
            lock (gate)
                foreach (var c in clients.Values) Send(c, line);
        }
        else if (type >= 2 && type <= 17)
        {
            byte[] answer;
            lock (gate)
            {
                if (double.TryParse(body, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    bool isLevel = type <= 11;
                    if (!bests.TryGetValue((type, player), out double best) || (isLevel ? value > best : value < best))
                        bests[(type, player)] = value;
                }
                answer = Pack(type, Ranking(type));
            }
            lock (gate)
                if (clients.TryGetValue(player, out var c)) Send(c, answer);
        }
    }

    /// <summary>The top ten of a type: highest level first for 2-11, shortest time first for 12-17.</summary>
    string Ranking(int type)
    {
        bool isLevel = type <= 11;
        var entries = bests.Where(b => b.Key.type == type).Select(b => (player: b.Key.player, value: b.Value));
        entries = isLevel ? entries.OrderByDescending(e => e.value) : entries.OrderBy(e => e.value);
        return string.Concat(entries.Take(10).Select((e, i) =>
            $"第{i + 1}名 道友{e.player} [{e.value.ToString(CultureInfo.InvariantCulture)}]{(isLevel ? "关" : "天")}\n"));
    }

    static byte[] Pack(int type, string body)
    {
        byte[] text = Encoding.UTF8.GetBytes(body);
        var packet = new byte[PacketSize];
        BitConverter.GetBytes(type).CopyTo(packet, 0);
        BitConverter.GetBytes(text.Length).CopyTo(packet, 4);
        text.CopyTo(packet, 8);
        return packet;
    }

    static void Send(NetworkStream stream, byte[] packet)
    {
        try { stream.Write(packet, 0, packet.Length); }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
    }
}
