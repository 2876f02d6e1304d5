/*
 * Drives an IAPOrderRequest against a local HttpListener and checks both what it posts and how it
 * reports the reply. A background thread answers the single post with a URL-escaped JSON body. The
 * engine loop is then stepped until the Answer callback records either the server's order or a
 * failure.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CalneTia;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class OrderRequestTests
{
    /// <summary>
    /// Records whichever IOrderRequestEvent callback the request calls; the polling loop below
    /// stops as soon as either field is non-null.
    /// </summary>
    class Answer : IOrderRequestEvent
    {
        public OrderInfo order;
        public string fail;
        public void RequestOK(OrderInfo order) { this.order = order; }
        public void RequestFail(string msg) { fail = msg; }
    }

    [Fact]
    public void AnOrderRequestPostsThePurchaseAndReportsTheServersOrder()
    {
        EngineLoop.Reset();
        // Binding port 0 lets the system pick a free port, which is read back and released so
        // HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        string posted = null;
        Thread serve = new Thread(() =>
        {
            // GetContext blocks until one request arrives, so this thread serves only the first
            // post and then ends.
            HttpListenerContext c = server.GetContext();
            posted = new StreamReader(c.Request.InputStream).ReadToEnd();
            // The body is URL-escaped, and the OrderID check below shows the request unescapes it
            // before reading Result and OrderID.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(WWW.EscapeURL("{\"Result\":\"1\",\"OrderID\":\"A7\"}"));
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        });
        serve.Start();
        // A device whose locale writes a decimal comma still sends the amounts with a dot.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        // The price 6.5 and the 3 passed to PurchaseInfo give TotalFee 19.5 (6.5 × 3); under de-DE
        // a culture-formatted float would read 6,5 and 19,5 and fail the Contains checks.
        PurchaseInfo purchase = new PurchaseInfo(new ProductInfo("p6", 6.5f, "gold", "", 60, 1), 3, "9", "acc", "1", "2", "http://127.0.0.1:" + port + "/order");
        Answer answer = new Answer();
        new IAPOrderRequest(purchase, new GameObject("Pay").AddComponent<Payer>(), answer).Request();

        // Up to 100 rounds of 10 ms, about a second, each stepping the engine loop so the
        // request's pending work can run on this thread.
        for (int frame = 0; frame < 100 && answer.order == null && answer.fail == null; frame++) { Thread.Sleep(10); EngineLoop.Step(); }
        System.Globalization.CultureInfo.CurrentCulture = culture;
        server.Stop();

        Assert.Null(answer.fail);
        Assert.Equal("A7", answer.order.OrderID);
        Assert.Contains("GoodsID=p6", posted);
        // The trailing & checks that Price ends there, rather than only beginning with 6.5.
        Assert.Contains("Price=6.5&", posted);
        Assert.Contains("TotalFee=19.5", posted);
    }

    /// <summary>
    /// An empty MonoBehaviour that gives the request a component on a live GameObject.
    /// </summary>
    public class Payer : MonoBehaviour { }
}
