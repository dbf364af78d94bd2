using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TcpHelperTests
    {
        static Task Send(ClientWebSocket ws, string text)
        {
            return ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        /// <summary>
        /// Polls every 5 ms for up to 5 s. It is true only if the count matches exactly, so an
        /// extra message also fails.
        /// </summary>
        static bool WaitFor(int count)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (StartServer.tcpHelper.msgPool.Count < count && DateTime.UtcNow < end) Thread.Sleep(5);
            return StartServer.tcpHelper.msgPool.Count == count;
        }

        [Fact]
        public async Task PhoneMessagesReachThePoolInOrderAndUIControlTurnsThemIntoInput()
        {
            Engine.Reset();
            TcpHelper.MessagePool pool = StartServer.tcpHelper.msgPool;
            new GameObject("StartServer").AddComponent<StartServer>();
            while (pool.Count > 0) pool.Dequeue();

            using (ClientWebSocket ws = new ClientWebSocket())
            {
                await ws.ConnectAsync(new Uri("ws://127.0.0.1:8080/"), CancellationToken.None);
                await Send(ws, "upPressed");
                await Send(ws, "okPressed");
                // Three messages: a login message from the handshake, then the two sends.
                Assert.True(WaitFor(3));
                SocketMessage login = pool.Dequeue();
                Assert.True(login.isLoginMessage && login.Client.IsHandShaked);
                Assert.Equal("upPressed", pool.Dequeue().Message);
                SocketMessage ok = pool.Dequeue();
                Assert.Equal("okPressed", ok.Message);
                Assert.False(ok.isLoginMessage);
                Assert.Same(login.Client, ok.Client);

                // The mode is set to two-player and the flags are cleared, so only the new
                // messages can set them.
                GameManager.gamemode = GameMode.INFINITE2P;
                GameManager.up = GameManager.ok = false;
                await Send(ws, "upPressed");
                await Send(ws, "okPressed");
                Assert.True(WaitFor(2));
                new GameObject("UIControl").AddComponent<UIControl>();
                Engine.Frame();
                Assert.True(GameManager.up && GameManager.ok);
                // UIControl's first frame both set the flags and emptied the pool.
                Assert.Equal(0, pool.Count);
                await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            }
            // Static state is put back for other tests.
            GameManager.up = GameManager.ok = false;
            GameManager.gamemode = GameMode.INFINITE;
        }
    }
}
