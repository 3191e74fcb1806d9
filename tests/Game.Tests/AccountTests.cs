/*
 * Tests of the account flows, run against a local HttpListener that GAME_SERVER_URL points every
 * http(s) request at. The constructor finds a free loopback port, starts the listener and its
 * Serve thread, and clears the engine loop and saved credentials. Dispose undoes that state along
 * with the user and RPC proxy, so each test starts clean. Each test starts some game work, then
 * steps EngineLoop with Run or RunUntil so that posted results land before it asserts. The tests
 * built on TestGame check what its Server received rather than the listener's records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using UnityEngine;
using Xunit;

// The player's account: credentials kept through Session (CacheData), the sign-in through IdentityHelper, Biller,
// and the announcements popup. Requests go to an HttpListener on 127.0.0.1 (GAME_SERVER_URL) that records each
// one and answers with _answer (path, body) or else an empty 200.
[Collection("Engine")]
public class AccountTests : IDisposable
{
    readonly HttpListener _listener = new HttpListener();
    /// <summary>
    /// The Serve thread appends under a lock in arrival order, so _requests[0] is the first request
    /// a test caused.
    /// </summary>
    readonly List<(string path, string body)> _requests = new List<(string, string)>();
    /// <summary>
    /// Serve calls this for each request, so a test sets it before starting the work whose answer
    /// it shapes.
    /// </summary>
    Func<string, string> _answer = path => "";

    public AccountTests()
    {
        EngineLoop.Reset();
        // A TcpListener on port 0 gets a free port from the OS; it is stopped at once so
        // HttpListener can bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // HttpListener prefixes must end with a slash.
        _listener.Prefixes.Add(url + "/");
        _listener.Start();
        // A background thread blocked in GetContext does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
        // Credentials persist through CacheData, as the first test shows, so one test's sign-in
        // would otherwise leak into the next.
        Session.credentials.Reset();
    }

    void Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            // When Dispose closes the listener, GetContext throws, which ends the loop and the
            // thread.
            try { ctx = _listener.GetContext(); } catch { return; }
            string path = ctx.Request.Url.AbsolutePath;
            // Latin1 maps each byte to one char, so the body reads back byte for byte; a
            // url-encoded form is plain ASCII.
            string body = new StreamReader(ctx.Request.InputStream, Encoding.Latin1).ReadToEnd();
            lock (_requests) _requests.Add((path, body));
            byte[] answer = Encoding.UTF8.GetBytes(_answer(path));
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            // No status is set, so every answer is a 200.
            ctx.Response.Close();
        }
    }

    public void Dispose()
    {
        _listener.Close();
        // Unsetting the variable lets later tests outside this class send requests to their own
        // URLs.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        Session.credentials.Reset();
        GameUser.inst.reset();
        RpcProxy.inst.resetWhenError();
        EngineLoop.Reset();
    }

    [Fact]
    public void CredentialsSavedThroughSessionComeBackFromCacheData()
    {
        Session.credentials.SaveCurrentNetworkCredentials(NetworkId.local, "device-1", "device-1");
        // Saving the uid and token also clears the network credentials saved just before, as
        // HasNetworkCredentials then shows.
        Session.credentials.SaveCaldalioAndClearNetworkCredentials("uid-7", "token-7");

        Credentials back = CacheData<Credentials>.Load();
        // Load builds a new object from the cache rather than returning the live Session instance.
        Assert.NotSame(Session.credentials, back);
        Assert.Equal("uid-7", back.caldalioUid);
        Assert.Equal("token-7", back.caldalioToken);
        Assert.False(back.HasNetworkCredentials());

        // Reset also clears the cached copy, so a fresh Load has no credentials.
        Session.credentials.Reset();
        Assert.False(CacheData<Credentials>.Load().HasCaldalioCredentials());
    }

    // The "Play now" sign-in (UILogIn): the device's own account, the login form, the uid and token of the answer.
    [Fact]
    public void LocalSignInPostsTheFormAndKeepsTheAnsweredUidAndToken()
    {
        // Only paths ending in /g/main/ get the sign-in answer. Its gs_rpc_url has no port, but
        // Redirect keeps only /rpc and sends it to the listener.
        _answer = path => path.EndsWith("/g/main/")
            ? "{\"gs_error_code\":\"0\",\"gs_uid\":\"42\",\"gs_local_token\":\"tok-42\",\"gs_rpc_url\":\"http://127.0.0.1/rpc\",\"gs_rpc_session_id\":\"s-42\",\"gs_firstplay\":\"false\"}"
            : "";
        new IdentityHelper().LogInPlatform(NetworkId.local, ok => { }, true);
        // RunUntil steps the loop until the credentials land, and returns false if 5 seconds pass
        // first.
        Assert.True(EngineLoop.RunUntil(() => Session.credentials.HasCaldalioCredentials(), 5f));

        // The first recorded request is the url-encoded login form; ParseQueryString decodes its
        // fields.
        var form = HttpUtility.ParseQueryString(_requests[0].body);
        Assert.Equal(((int)NetworkId.local).ToString(), form[IdentityHelper.FORM_FIELD_PLATFORM_ID]);
        // For the local network, the device id serves as both the platform uid and the token.
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, form[IdentityHelper.FORM_FIELD_PLATFORM_UID]);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, form[IdentityHelper.FORM_FIELD_PLATFORM_TOKEN]);
        Assert.Equal("true", form[IdentityHelper.FORM_FIELD_AUTO_CREATE]);
        Assert.Equal("42", Session.credentials.caldalioUid);
        Assert.Equal("tok-42", Session.credentials.caldalioToken);
        Assert.False(Session.credentials.HasNetworkCredentials());
        // The answer's RPC session carries the user's first commands.
        Assert.True(EngineLoop.RunUntil(() => _requests.Count > 1, 2f));
        Assert.Equal("/rpc", _requests[1].path);
    }

    // A purchase in the shop of a player logged in the README's way (LoadScene has readied the biller).
    [Fact]
    public void PurchaseThroughBillerEndsUnpaid()
    {
        using (var game = new TestGame())
        {
            game.BootToMainMenu();
            string failed = null;
            bool paid = false;
            Biller.Instance.Purchase("gems_100", () => paid = true, reason => failed = reason);
            EngineLoop.Run(3f);

            // The store declines the payment, so the failure callback gets its reason and no
            // VerifyBilling RPC is sent.
            Assert.Equal("PaymentDeclined", failed);
            Assert.False(paid);
            Assert.DoesNotContain((int)VALRARIX.RpcType.VerifyBilling, game.Server.ReceivedRpcTypes);
        }
    }

    // The store reports a paid purchase (only a test's call can): Biller asks the server to verify it, and the
    // stand-in's empty answer (responseCode 0) verifies nothing, so the player is told so.
    [Fact]
    public void PaidPurchaseIsSentToTheServerAndAnUnverifiedOneIsReported()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        Unibiller.TestOnlyCompletePurchase("gems_100", "tx-1", "receipt-1", 0.99m, "USD");
        // The dialog appears only after the server's verification answer has been handled, so
        // waiting for it also waits for the RPC.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<GenericDialogController>() != null, 5f));

        var request = Assert.Single(game.Server.ReceivedRequests, r => r.rpcType == (int)VALRARIX.RpcType.VerifyBilling);
        // The RPC payload is a protobuf MessageVerifyBilling, which the test decodes to check the
        // product, transaction and receipt.
        var sent = ProtoBuf.Serializer.Deserialize<VALRARIX.MessageVerifyBilling>(new MemoryStream(request.data));
        Assert.Equal(("gems_100", "tx-1", "receipt-1"), (sent.productId, sent.transactionId, sent.receipt));
        Assert.Equal("The purchase could not be verified.", UnityEngine.Object.FindObjectOfType<GenericDialogController>().infoText.text);
    }

    [Fact]
    public void AnnouncementsFromTheServerShowInThePlayersLanguage()
    {
        // Both languages arrive in one item; the zh_TW texts are expected because the player's
        // language is set to l_zhtw below.
        _answer = path => "[{\"startTime\":\"2026-12-01\",\"languages\":{"
            + "\"en_US\":{\"title\":\"Winter event\",\"body\":\"Snow\"},"
            + "\"zh_TW\":{\"title\":\"冬季活動\",\"body\":\"雪\"}}}]";
        // The language is saved here and restored in finally, so later tests keep the player's
        // original setting.
        var language = Session.userSettings.language;
        Session.userSettings.language = LangConfig.LangType.l_zhtw;
        try
        {
            Host.Scenes.UIRoot();
            var loader = MonoBehaviorSingleton<AnnouncementsLoader>.Instance;
            // The URL's host does not matter, since Redirect keeps only /announcements.json, which
            // the listener then records.
            loader.CheckAndLoadAnnouncements("md5-1", "http://cdn.example/announcements.json");
            loader.ShowAnnouncementsAfterLoaded();
            Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UIPopupAnnouncements>(), 5f));

            // Single also shows that the announcements are fetched exactly once.
            Assert.Equal("/announcements.json", Assert.Single(_requests).path);
            var item = ViewMgr.Get<UIPopupAnnouncements>().GetComponentInChildren<ComNewsItem>();
            Assert.Equal("冬季活動", item.newsTitle.text);
            Assert.Equal("雪", item.newsText.text);
            // The date is shown as the startTime string, exactly as sent.
            Assert.Equal("2026-12-01", item.newsDate.text);
        }
        finally { Session.userSettings.language = language; }
    }

    // Settings' Account panel, "transfer", then "old device": the transfer code dialog shows this account's code
    // (GetTransferToken), the one that moves the profile to a new device.
    [Fact]
    public void TransferCodeIsShownForTheOldDevice()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(TestGame.MainScene + "/ComMainMenuButton(Clone)/settingBtn");
        // Each tap is followed by 0.2 seconds of loop steps, so the next panel exists before it is
        // tapped.
        EngineLoop.Run(0.2f);
        TestGame.Tap("UI/Forward/UIPopupSettingPanel(Clone)/content/contentContainer/ComSettingPanelAccount(Clone)/transferAccountBtn");
        EngineLoop.Run(0.2f);
        TestGame.Tap("PersistentCanvas(Clone)/PrefabContainer/SyncProgressDialog(Clone)/oldDeviceButton");
        // The test waits for the GetTransferToken RPC, then 0.5 seconds more for the dialog to put
        // the code in its field.
        Assert.True(EngineLoop.RunUntil(() => game.Server.ReceivedRpcTypes.Contains((int)VALRARIX.RpcType.GetTransferToken), 5f));
        EngineLoop.Run(0.5f);
        Assert.Equal("TRANSFER-1", GameObject.Find("PersistentCanvas(Clone)/PrefabContainer/TransferTokenDialog(Clone)/tokenField").GetComponent<UnityEngine.UI.InputField>().text);
    }
}
