/*
 * Collects analytics records in memory and posts them to a remote endpoint in batches as JSON. The
 * Track methods build a payload dictionary and pass it to TrackCustomEvent, or enqueue it directly
 * in TrackUser; both add shared context fields and append to eventsQueue. SendEvents serializes
 * the whole queue into one request body, empties the queue and starts the StartSend coroutine. It
 * runs when a caller asks for an immediate send, and from LateUpdate once nextForcedSendTime has
 * passed. Start subscribes TrackEvent to game events so some records are produced without direct
 * calls, and OnDestroy removes that subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

public class CaldalioAnalytics : MonoBehaviorSingleton<CaldalioAnalytics>
{
    public static readonly string ANALYTICS_ENDPOINT_URL = "https://analytics.example/api/v1/track/";
    public static readonly string ANALYTICS_PROJECT_ID = "YOUR_ANALYTICS_PROJECT_ID";
    public static readonly string ANALYTICS_PROJECT_TOKEN = "YOUR_ANALYTICS_PROJECT_TOKEN";
    /// <summary>
    /// Seconds between forced flushes; SendEvents adds it to realtimeSinceStartup to set the next
    /// deadline.
    /// </summary>
    public static readonly int ANALYTICS_QUEUE_SEND_INTERVAL = 30;

    /// <summary>
    /// Static and shared by every request, so the same JSON content-type header goes out with each
    /// batch.
    /// </summary>
    private static readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>
    {
        { "Content-Type", "application/json" }
    };
    
    /// <summary>
    /// Realtime deadline for the next forced flush. It starts at 0, so the first LateUpdate already
    /// tries a flush. It only moves forward when a batch actually goes out, so while the queue is
    /// empty every frame retries, and a newly queued record is sent on the next LateUpdate.
    /// </summary>
    private double nextForcedSendTime;
    /// <summary>
    /// Pending records in arrival order; each is a dictionary that becomes one element of the JSON
    /// "events" array.
    /// </summary>
    private Queue<Dictionary<string, object>> eventsQueue = new Queue<Dictionary<string, object>>();
    
    /// <summary>
    /// Stopping the coroutines abandons any StartSend still retrying, so that already-dequeued
    /// batch is lost. Clearing drops records that were not yet sent. nextForcedSendTime is left as
    /// it is.
    /// </summary>
    public void Reset()
    {
        StopAllCoroutines();
        eventsQueue.Clear();
    }

    void Start()
    {
        GameEventListener.inst.addListener(TrackEvent);
    }

    void OnDestroy()
    {
        GameEventListener.inst.removeListener(TrackEvent);
    }
    
    /// <summary>
    /// Adds context keys to the caller's own dictionary with Add, which changes that dictionary and
    /// throws ArgumentException if it already has "cv", "platform", "country", "days" or
    /// "sessions". A null eventData is queued as a null "event_data" with no context added.
    /// </summary>
    void TrackCustomEvent(string eventName, IDictionary<string, object> eventData, bool sendImmediately = false)
    {
        if (eventData != null) {
            eventData.Add("cv", UnityEngine.Application.version);
            eventData.Add("platform", Singleton<Device>.Instance.platform);
            eventData.Add("country", Session.clientCountry);
            // -1 marks the days and sessions values as unknown while GameUser is not initialised.
            eventData.Add("days", GameUser.inst.isInited() ? GameUser.inst.DaysSinceInstall : -1);
            eventData.Add("sessions", GameUser.inst.isInited() ? GameUser.inst.SessionNo : -1);
        }
        // event_time is the client clock truncated to whole seconds by the int cast, for example
        // 1234.9 becomes 1234.
        Dictionary<string, object> dict = new Dictionary<string, object>
        {
            { "game_id", GameVersion.analyticsGameId },
            { "type", "custom_event" },
            { "event_name", eventName },
            { "event_data", eventData },
            { "event_time", (int)Utility.ClientSecondsSince1970() },
            { "user_id", Session.credentials.caldalioUid },
            { "device_id", Singleton<Device>.Instance.id },
        };

        eventsQueue.Enqueue(dict);

        // An immediate send flushes the whole queue, so every earlier record goes out in the same
        // request as this one.
        if (sendImmediately) {
            SendEvents();
        }
    }

    /// <summary>
    /// Queues a "user" record rather than a custom event. It adds only cv, platform and country to
    /// userData, stamps "time" instead of "event_time", and has no device_id. Like
    /// TrackCustomEvent, it changes the caller's dictionary and fails if those keys already exist.
    /// </summary>
    public void TrackUser(string userId, IDictionary<string, object> userData, bool sendImmediately = false)
    {
        // An empty id is logged and the record is dropped; nothing is queued.
        if (string.IsNullOrEmpty(userId)) {
            UnityEngine.Debug.LogError("Null or empty userId");
            return;
        }
        
        if (userData != null) {
            userData.Add("cv", UnityEngine.Application.version);
            userData.Add("platform", Singleton<Device>.Instance.platform);
            userData.Add("country", Session.clientCountry);
        }

        Dictionary<string, object> dict = new Dictionary<string, object>
        {
            { "game_id", GameVersion.analyticsGameId },
            { "type", "user" },
            { "user_id", userId },
            { "user_data", userData },
            { "time", (int)Utility.ClientSecondsSince1970() },
        };
        
        eventsQueue.Enqueue(dict);
        
        if (sendImmediately) {
            SendEvents();
        }
    }

    public void SendEvents()
    {
        // Returns without touching nextForcedSendTime, which lets LateUpdate keep polling every
        // frame while the queue is empty.
        if (eventsQueue.Count <= 0) {
            return;
        }
        
        // The deadline restarts from this send, for example realtime 100.5 gives 130.5. An
        // immediate send therefore also delays the next forced flush.
        nextForcedSendTime = UnityEngine.Time.realtimeSinceStartup + ANALYTICS_QUEUE_SEND_INTERVAL;

        if (eventsQueue.Count > 0) {
            // The request body holds the project credentials plus the queue object itself under
            // "events", not a copy of it.
            IDictionary<string, object> data = new Dictionary<string, object>
            {
                { "project_id", ANALYTICS_PROJECT_ID },
                { "project_token", ANALYTICS_PROJECT_TOKEN },
                { "events", eventsQueue }
            };
            // Serialization must come before Clear: "events" refers to the live queue, so clearing
            // first would send an empty array. Json.NET writes the Queue as a JSON array in FIFO
            // order.
            var str = JsonConvert.SerializeObject(data);
            eventsQueue.Clear();
            StartCoroutine(StartSend(ANALYTICS_ENDPOINT_URL, System.Text.Encoding.UTF8.GetBytes(str)));
        }
    }

    /// <summary>
    /// Makes up to three POST attempts, one after another with no pause between them, and stops at
    /// the first response with an empty error. After a third failure the body is discarded, because
    /// SendEvents has already cleared the queue.
    /// </summary>
    IEnumerator StartSend(string url, byte[] data)
    {
        int retryCount = 0;
        while (retryCount < 3) {
            var w = new UnityEngine.WWW(url, data, requestHeaders);
            yield return w;
            if (string.IsNullOrEmpty(w.error)) {
                break;
            }
            retryCount++;
        }
        yield return true;
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        // realtimeSinceStartup keeps counting while the game is paused or timeScale changes, so
        // the 30-second flush cadence is independent of game time.
        if (UnityEngine.Time.realtimeSinceStartup > nextForcedSendTime) {
            SendEvents();
        }
    }

    /// <summary>
    /// Queued and flushed at once, together with anything already waiting.
    /// </summary>
    public void TrackRemoveToken(string platfromID, string uid, string token)
    {
        string eventName = "reset_token";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "network_id", platfromID },
            { "network_uid", uid },
            { "network_token", token },
        };
        TrackCustomEvent(eventName, eventData, sendImmediately: true);
    }
    
    /// <summary>
    /// Not sent immediately, so it goes out with the next flush. Besides the shared context it
    /// records the client IP, OS and device model.
    /// </summary>
    public void TrackError(string type, string code, string detail)
    {
        string eventName = "error_found";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "type", type },
            { "code", code },
            { "detail", detail },
            { "ip", Session.clientIP },
            { "os", Singleton<Device>.Instance.os },
            { "model", Singleton<Device>.Instance.model },
        };
        TrackCustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Sends immediately. Reached through TrackEvent when the registration event id arrives.
    /// </summary>
    public void TrackRegister()
    {
        string eventName = "user_register";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "ip", Session.clientIP },
            { "os", Singleton<Device>.Instance.os },
            { "model", Singleton<Device>.Instance.model },
        };
        TrackCustomEvent(eventName, eventData, sendImmediately: true);
    }

    /// <summary>
    /// Each property-based field falls back to -1 when GameUser.inst.property is null.
    /// </summary>
    public void TrackLogin()
    {
        string eventName = "user_login";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "user_level", GameUser.inst.property == null ? -1 : GameUser.inst.property.level },
            { "cash_balance", GameUser.inst.property == null ? -1 : GameUser.inst.property.getCount(19) },
            { "purchased_total", GameUser.inst.totalBoughtGems },
        };
        TrackCustomEvent(eventName, eventData);
    }
    
    /// <summary>
    /// Sends immediately. price stays a decimal and usdPrice a float, and Json.NET writes both as
    /// JSON numbers.
    /// </summary>
    public void TrackPurchase(string orderId, string productId, int productAmount, string currency, decimal price, float usdPrice, int realInGameCurrencyAmount, int giftInGameCurrencyAmount)
    {
        string eventName = "purchase";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "user_level", GameUser.inst.property == null ? -1 : GameUser.inst.property.level },
            { "order_id", orderId },
            { "product_id", productId },
            { "product_count", productAmount },
            { "currency", currency },
            { "price", price },
            { "usd_price", usdPrice },
            { "real_cash", realInGameCurrencyAmount },
            { "gift_cash", giftInGameCurrencyAmount },
        };
        TrackCustomEvent(eventName, eventData, sendImmediately: true);
    }
    
    /// <summary>
    /// Builds one hero entry per id in playerTeam.monsterIdList, in team order, by looking up the
    /// player's own monster model.
    /// </summary>
    public void TrackBattlePvE(string battleId, int difficulty, bool win, int stars, BeanBattleTeam playerTeam)
    {
        List<Dictionary<string, object>> heroList = new List<Dictionary<string, object>>();
        for (int i = 0; i < playerTeam.monsterIdList.Count; i++) {
            var beanMonster = GameUser.inst.modelMonster.getMonster(playerTeam.monsterIdList[i]);
            heroList.Add(new Dictionary<string, object>
            {
                { "id", beanMonster.typeId },
                { "level", beanMonster.level },
                { "rank", beanMonster.star },
                { "power", beanMonster.power },
            });
        }
        string eventName = "battle_pve";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "user_level", GameUser.inst.property.level },
            { "battle_id", battleId },
            { "difficulty", difficulty },
            { "win", win },
            { "stars", stars },
            { "heroes", heroList },
            { "spirit_id", playerTeam.spiritId },
        };
        TrackCustomEvent(eventName, eventData);
    }
    
    /// <summary>
    /// Player heroes are built as in TrackBattlePvP's PvE counterpart, while opponent heroes come
    /// only from the first team in opponent.monsterList.
    /// </summary>
    public void TrackBattlePvP(PvpOpponent opponent, int win, int stars, BeanBattleTeam playerTeam)
    {
        List<Dictionary<string, object>> heroList = new List<Dictionary<string, object>>();
        for (int i = 0; i < playerTeam.monsterIdList.Count; i++) {
            var beanMonster = GameUser.inst.modelMonster.getMonster(playerTeam.monsterIdList[i]);
            heroList.Add(new Dictionary<string, object>
            {
                { "id", beanMonster.typeId },
                { "level", beanMonster.level },
                { "rank", beanMonster.star },
                { "power", beanMonster.power },
            });
        }
        List<Dictionary<string, object>> opponentHeroList = new List<Dictionary<string, object>>();
        for (int i = 0; i < opponent.monsterList[0].Count; i++) {
            var beanMonster = opponent.monsterList[0][i];
            opponentHeroList.Add(new Dictionary<string, object>
            {
                { "id", beanMonster.typeId },
                { "level", beanMonster.level },
                { "rank", beanMonster.star },
                { "power", beanMonster.power },
            });
        }

        // 0 is reported when the opponent has no spirit.
        int opponentSpiritId = 0;
        if (opponent.beanSpirit != null) {
            opponentSpiritId = opponent.beanSpirit.id;
        }
        
        string eventName = "battle_pvp";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "win", win },
            { "stars", stars },
            { "score", GameUser.inst.modelLeaderBoard.score },
            { "heroes", heroList },
            { "spirit_id", playerTeam.spiritId },
            { "opponent_id", opponent.uid },
            { "opponent_level", opponent.level },
            { "opponent_score", opponent.score },
            { "opponent_heroes", opponentHeroList },
            { "opponent_spirit_id", opponentSpiritId },
        };
        TrackCustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Each snapshot field falls back to -1 on its own when the model it reads is null, so a partly
    /// loaded user still produces a record.
    /// </summary>
    public void TrackUserLevelup()
    {
        string eventName = "user_levelup";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "level", GameUser.inst.property == null ? -1 : GameUser.inst.property.level },
            { "gems", GameUser.inst.property == null ? -1 : GameUser.inst.property.getCount(19) },
            { "coins", GameUser.inst.property == null ? -1 : GameUser.inst.property.getCount(2) },
            { "honors", GameUser.inst.property == null ? -1 : GameUser.inst.property.getCount(18) },
            { "bought_gems", GameUser.inst.totalBoughtGems },
            { "heroes", GameUser.inst.modelMonster == null ? -1 : GameUser.inst.modelMonster.allMap.Count },
            { "ingame_friends", GameUser.inst.modelSocial == null ? -1 : GameUser.inst.modelSocial.getInGameFriends().Count },
            { "facebook_friends", GameUser.inst.modelSocial == null ? -1 : GameUser.inst.modelSocial.getFacebookFriends().Count },
        };
        TrackCustomEvent(eventName, eventData);
    }
    
    public void TrackItemCountUpdated(ItemPurpose purpose, int currencyType, int currencyDelta, int currencyResult, string itemId = null, int itemDelta = 0, int itemResult = 0)
    {
        // Only records changes for the three currency type codes whose balances TrackUserLevelup
        // reports; any other type returns without queuing anything.
        if (currencyType != 19 && 
            currencyType != 2 && 
            currencyType != 18
        ) {
            return;
        }

        string eventName = "item_update";
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "user_level", GameUser.inst.property == null ? -1 : GameUser.inst.property.level },
            { "purpose", purpose.ToString() },
            { "gsc_type", currencyType },
            { "gsc_delta", currencyDelta },
            { "gsc_balance", currencyResult },
        };
        TrackCustomEvent(eventName, eventData);
    }
    
    /// <summary>
    /// Listener registered in Start. It maps two game event ids to TrackRegister and TrackLogin,
    /// ignores every other id and does not use param.
    /// </summary>
    public void TrackEvent(int eventId, string param)
    {
        switch (eventId) {
            case 10006: {
                TrackRegister();
                break;
            }
            case 12: {
                TrackLogin();
                break;
            }
            default: break;
        }
    }
}
