/*
 * Accepts phone connections on a background thread and gives each one its own background thread,
 * which answers the WebSocket opening handshake and then reads frames until the phone leaves. Each
 * phone yields first a login message with null text, then one message per text frame, all queued
 * in msgPool. The listener and the per-phone threads share only msgPool, whose every member takes
 * a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Phone-controller server: a WebSocket endpoint whose phones' text messages are queued in msgPool
/// for the main thread (UIControl.updatePhoneControl) to drain.
/// </summary>
public class TcpHelper
{
    /// <summary>
    /// Filled from the listener's threads and drained on the main thread, so every call locks.
    /// </summary>
    public class MessagePool : Queue<SocketMessage>
    {
        /// <summary>
        /// Each member hides its Queue counterpart and locks the pool object itself, so the reader
        /// and all phone threads exclude one another.
        /// </summary>
        public new int Count { get { lock (this) return base.Count; } }
        public new SocketMessage Dequeue() { lock (this) return base.Dequeue(); }
        public new void Enqueue(SocketMessage m) { lock (this) base.Enqueue(m); }
    }

    public MessagePool msgPool = new MessagePool();

    /// <summary>
    /// Listens on ip:port in the background and returns at once.
    /// </summary>
    public void Run(int port, string ip)
    {
        TcpListener listener = new TcpListener(IPAddress.Parse(ip), port);
        listener.Start();
        // Accept blocks forever, so it runs on a background thread that does not keep the process
        // alive.
        Thread t = new Thread(() => Accept(listener));
        t.IsBackground = true;
        t.Start();
        UnityEngine.Debug.Log("手机控制器监听 " + ip + ":" + port);
    }

    void Accept(TcpListener listener)
    {
        while (true)
        {
            Socket socket = listener.AcceptSocket();
            ClientInfo client = new ClientInfo();
            client.Id = socket.RemoteEndPoint;
            client.handle = socket.Handle;
            // This buffer serves only the handshake, so a request header over 4096 bytes is
            // refused.
            client.buffer = new byte[4096];
            // socket and client are declared inside the loop, so each thread captures its own
            // pair.
            Thread t = new Thread(() => Serve(socket, client));
            t.IsBackground = true;
            t.Start();
        }
    }

    /// <summary>
    /// Answers the handshake, then queues each text frame until a close frame or the end of the stream.
    /// </summary>
    void Serve(Socket socket, ClientInfo client)
    {
        // The stream owns the socket, so leaving this block by any path closes the connection.
        using (NetworkStream net = new NetworkStream(socket, true))
        {
            try
            {
                // Reads go through the buffer, while the handshake reply and the close frame are
                // written straight to net.
                Stream input = new BufferedStream(net);
                if (!HandShake(input, net, client))
                    return;
                // A login message with null text announces the phone before any of its frames.
                Push(client, null, true);
                byte[] head = new byte[8];
                while (ReadFully(input, head, 2))
                {
                    // In the first byte the low four bits are the opcode; in the second the top
                    // bit flags a mask and the low seven bits give the length.
                    int opcode = head[0] & 0x0F;
                    bool masked = (head[1] & 0x80) != 0;
                    long length = head[1] & 0x7F;
                    // 126 means a 16-bit big-endian length follows, e.g. 0x01 0x2C gives 300; 127
                    // means a 64-bit one.
                    if (length == 126)
                    {
                        if (!ReadFully(input, head, 2)) break;
                        length = (head[0] << 8) | head[1];
                    }
                    else if (length == 127)
                    {
                        if (!ReadFully(input, head, 8)) break;
                        length = 0;
                        for (int i = 0; i < 8; i++) length = (length << 8) | head[i];
                    }
                    byte[] mask = new byte[4];
                    if (masked && !ReadFully(input, mask, 4)) break;
                    byte[] payload = new byte[length];
                    if (!ReadFully(input, payload, payload.Length)) break;
                    if (masked)
                        for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];
                    if (opcode == 8)
                    {
                        // 0x88 is a final close frame with no payload.
                        net.Write(new byte[] { 0x88, 0x00 }, 0, 2);
                        break;
                    }
                    // Only text frames are queued; other opcodes are read in full and dropped.
                    if (opcode == 1)
                        Push(client, Encoding.UTF8.GetString(payload), false);
                }
            }
            catch (IOException)
            {
                // The phone went away mid-frame; it is dropped like any other.
            }
        }
    }

    bool HandShake(Stream input, Stream output, ClientInfo client)
    {
        int n = 0;
        // Bytes are read one at a time until the last four are CR LF CR LF, so nothing past the
        // header is consumed; n < 4 keeps the indexes from going negative.
        while (n < 4 || client.buffer[n - 4] != '\r' || client.buffer[n - 3] != '\n' || client.buffer[n - 2] != '\r' || client.buffer[n - 1] != '\n')
        {
            if (n == client.buffer.Length || !ReadFully(input, client.buffer, n, 1))
                return false;
            n++;
        }
        Match key = Regex.Match(Encoding.ASCII.GetString(client.buffer, 0, n), @"Sec-WebSocket-Key:\s*(\S+)", RegexOptions.IgnoreCase);
        if (!key.Success)
            return false;
        string accept;
        using (SHA1 sha1 = SHA1.Create())
        {
            // The accept value is the Base64 of the SHA-1 of the key followed by the fixed
            // WebSocket GUID.
            accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Groups[1].Value + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
        }
        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
        output.Write(reply, 0, reply.Length);
        client.IsHandShaked = true;
        return true;
    }

    void Push(ClientInfo client, string message, bool login)
    {
        SocketMessage m = new SocketMessage();
        m.Client = client;
        m.Message = message;
        m.isLoginMessage = login;
        // The time is taken when the message is queued.
        m.Time = DateTime.Now;
        msgPool.Enqueue(m);
    }

    static bool ReadFully(Stream s, byte[] buf, int count)
    {
        return ReadFully(s, buf, 0, count);
    }

    static bool ReadFully(Stream s, byte[] buf, int offset, int count)
    {
        while (count > 0)
        {
            // Read may return fewer bytes than asked, so this loops; a return of 0 means the
            // stream ended, and the caller gets false.
            int r = s.Read(buf, offset, count);
            if (r <= 0)
                return false;
            offset += r;
            count -= r;
        }
        return true;
    }
}
