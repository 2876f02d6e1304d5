/*
 * Tests the HtNetLinkWork socket layer against a real loopback TcpListener, with the test reading
 * and writing the raw stream as the far end. The constructor creates the link, connects it with
 * reference id 7, accepts the socket and pumps Update until OnConnect has given a session id. Poll
 * pumps Update every 5 ms until a condition holds and fails after five seconds. Dispose destroys
 * the link before closing the peer and the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BriviNex;
using Xunit;

public class BriviNexTests : IDisposable
{
    class Link : HtNetLinkWork
    {
        /// <summary>
        /// Starts at -1 so Poll can tell when OnConnect has run; volatile so each loop read sees a
        /// fresh value.
        /// </summary>
        public volatile int Sid = -1;
        public List<byte[]> Received = new List<byte[]>();
        public string CloseReason;
        public override void OnConnect(int sessionid, int refid) { base.OnConnect(sessionid, refid); Sid = sessionid; }
        public override void OnReceive(int sessionid, byte[] data) { Received.Add(data); }
        public override void OnClose(int sessionid, string reason) { base.OnClose(sessionid, reason); CloseReason = reason; }
    }

    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Link link = new Link();
    readonly NetworkStream peer;

    public BriviNexTests()
    {
        listener.Start();
        link.Create(false);
        link.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 7);
        var accept = listener.AcceptTcpClientAsync();
        Assert.True(accept.Wait(5000));
        peer = accept.Result.GetStream();
        peer.ReadTimeout = 5000;
        Poll(() => link.Sid >= 0);
    }

    public void Dispose()
    {
        link.Destroy();
        peer.Dispose();
        listener.Stop();
    }

    void Poll(Func<bool> done)
    {
        DateTime deadline = DateTime.Now.AddSeconds(5);
        while (!done())
        {
            Assert.True(DateTime.Now < deadline, "timed out");
            link.Update();
            Thread.Sleep(5);
        }
    }

    byte[] ReadBytes(int count)
    {
        byte[] buffer = new byte[count];
        // Read may return fewer bytes than asked for, so reading goes on until count bytes are in.
        for (int got = 0; got < count; ) got += peer.Read(buffer, got, count - got);
        return buffer;
    }

    [Fact]
    public void SendMsgArrivesFramedXoredAndNumbered()
    {
        byte[] message = { 0x10, 0x27, 1, 2, 3, 4 };
        link.SendMsg(link.Sid, message);
        link.SendMsg(link.Sid, message);
        byte[] key = { 0x35, 0x6D, 0xB6 };
        for (long number = 1; number <= 2; number++)
        {
            // A frame is a two-byte length that counts itself, then the message, then an
            // eight-byte number: for this six-byte message, 2 + 6 + 8 = 16.
            Assert.Equal(2 + message.Length + 8, BitConverter.ToInt16(ReadBytes(2), 0));
            byte[] body = ReadBytes(message.Length + 8);
            Assert.Equal(new byte[] { 0x10, 0x27 }, body[..2]);
            // The first two bytes pass through unchanged; from index 2 each byte is XORed with the
            // three-byte key from its start, so index 5 uses key[0] again.
            for (int i = 2; i < message.Length; i++) Assert.Equal(message[i] ^ key[(i - 2) % 3], body[i]);
            // The trailing number counts sent frames from 1, so the second send carries 2.
            Assert.Equal(number, BitConverter.ToInt64(body, message.Length));
        }
    }

    [Fact]
    public void FrameWrittenInTwoPiecesArrivesOnceWhole()
    {
        // The length 7 includes its own two bytes, leaving a five-byte payload; only three bytes
        // go first, so nothing may be delivered yet.
        byte[] frame = { 7, 0, 9, 8, 7, 6, 5 };
        peer.Write(frame, 0, 3);
        peer.Flush();
        for (int i = 0; i < 10; i++) { link.Update(); Thread.Sleep(10); }
        Assert.Empty(link.Received);
        peer.Write(frame, 3, frame.Length - 3);
        Poll(() => link.Received.Count > 0);
        // More updates after delivery show that the frame is handed over only once.
        for (int i = 0; i < 10; i++) { link.Update(); Thread.Sleep(5); }
        Assert.Equal(new byte[] { 9, 8, 7, 6, 5 }, Assert.Single(link.Received));

        // A frame over 32 KB: its two-byte length is read unsigned.
        byte[] big = new byte[40002];
        BitConverter.GetBytes((ushort)big.Length).CopyTo(big, 0);
        big[^1] = 42;
        peer.Write(big, 0, big.Length);
        Poll(() => link.Received.Count > 1);
        Assert.Equal(40000, link.Received[1].Length);
        Assert.Equal(42, link.Received[1][^1]);
        // No close reason means the long frame was taken without dropping the link.
        Assert.Null(link.CloseReason);
    }

    [Fact]
    public void PeerClosingReachesOnCloseForReconnect()
    {
        peer.Socket.Close();
        Poll(() => link.CloseReason != null);
        // A close from the peer gives a reason that does not end in CloseLink.
        Assert.False(link.CloseReason.EndsWith("CloseLink"));

        // The new link gets a session id of its own, not the closed one's.
        int closed = link.Sid;
        link.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 7);
        // Waiting on Pending rather than a blocking accept keeps Poll pumping Update while the
        // link connects.
        Poll(() => listener.Pending());
        listener.AcceptTcpClient();
        Poll(() => link.Sid != closed);
        Assert.True(link.Sid > closed);
    }

    [Fact]
    public void MessagesSentWhileTheSendThreadSendsAllArriveInOrder()
    {
        const int count = 5000;
        byte[] message = { 0x10, 0x27, 1, 2 };
        // All 5000 are queued before any is read; numbers 1 to 5000 in order show that none is
        // lost, repeated or reordered.
        for (int i = 0; i < count; i++) link.SendMsg(link.Sid, message);
        for (long number = 1; number <= count; number++)
        {
            Assert.Equal(2 + message.Length + 8, BitConverter.ToInt16(ReadBytes(2), 0));
            Assert.Equal(number, BitConverter.ToInt64(ReadBytes(message.Length + 8), message.Length));
        }
    }
}
