using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The link to the peer: hosts on a port or joins an address and port, writes each message as one
/// text line, and hands the lines read on a background thread, in order, to NetCardManage in
/// Update. In a local game the mode stays none.
/// </summary>
public class NetManager : MonoSingleton<NetManager>
{
    public NetModeEnum curNetModeEnum = NetModeEnum.none;
    StreamWriter writer;
    readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
    volatile bool connected;
    bool started;

    public void StartServer(int port)
    {
        curNetModeEnum = NetModeEnum.server;
        TcpListener listener = new TcpListener(IPAddress.Any, port);
        listener.Start();
        Connect(() =>
        {
            TcpClient client = listener.AcceptTcpClient();
            listener.Stop();
            return client;
        });
    }

    public void StartClient(string address, int port)
    {
        curNetModeEnum = NetModeEnum.client;
        Connect(() => new TcpClient(address, port));
    }

    void Connect(System.Func<TcpClient> connect)
    {
        new Thread(() =>
        {
            NetworkStream stream = connect().GetStream();
            writer = new StreamWriter(stream) { AutoFlush = true };
            connected = true;
            StreamReader reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                lines.Enqueue(line);
            }
        }) { IsBackground = true }.Start();
    }

    void Update()
    {
        if (connected && !started)
        {
            started = true;
            MonoSingleton<NetCardManage>.Instance.Connected();
        }
        while (lines.TryDequeue(out string line))
        {
            string[] parts = line.Split(' ', 2);
            MonoSingleton<NetCardManage>.Instance.Receive(new NetData(System.Enum.Parse<NetEnum>(parts[0]), parts[1]));
        }
    }

    public void SendMessage(NetData data)
    {
        writer.WriteLine(data.netEnum + " " + data.message);
    }
}
