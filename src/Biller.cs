/*
 * Runs the in-app purchase flow shared by the store back ends. Purchase starts a store purchase
 * and keeps the caller's callbacks; the store then reports back through OnPurchased, OnFailed,
 * OnDeferred and OnTransactionsRestored. Each reported purchase is sent to the server as an
 * RpcCommandVerifyBilling. OnPaymentCommandHandled then grants rewards, sends tracking and
 * finishes the store transaction when the server accepts it. Purchases that arrive before
 * setReadyToConsume are queued and replayed later in silent mode. The private Processing flag lets
 * only one purchase start at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class Biller : MonoBehaviorSingleton<Biller> {
    /// <summary>
    /// Picks the concrete store singleton by platform: IOSUniBiller on iOS, UnibillBiller
    /// everywhere else.
    /// </summary>
    public static Biller Instance {
        get {
            if (Platform.IOS) {
                return MonoBehaviorSingleton<IOSUniBiller>.Instance;
            }

            return MonoBehaviorSingleton<UnibillBiller>.Instance;
        }
    }

    /// <summary>
    /// Codes a subclass can return as BillerCode; startConsume sends that code with every
    /// verification request.
    /// </summary>
    public const string BILLER_CODE_FACEBOOK = "fb";
    public const string BILLER_CODE_GOOGLE_PLAY = "gp";
    public const string BILLER_CODE_IOS = "ios";
    public const string BILLER_CODE_UNKNOWN = "na";

    /// <summary>
    /// Callbacks from the latest accepted Purchase call. The next accepted call overwrites them,
    /// and nothing clears them after use. A later store failure or server reply therefore reaches
    /// whatever was stored last, and that includes silent replays.
    /// </summary>
    private Action successDelegate;
    private Action<string> failDelegate;

    /// <summary>
    /// False until setReadyToConsume runs. Until then OnPurchased collects purchases in
    /// _itemNotConsumed, which stays null while nothing is queued.
    /// </summary>
    private bool _readyToConsume;
    private List<BillingInventoryItem> _itemNotConsumed;
    private bool _processing;
    /// <summary>
    /// Store products keyed by product id. OnPaymentCommandHandled grants nothing for an id missing
    /// here.
    /// </summary>
    private Dictionary<string, BillingProduct> _billingProducts = new Dictionary<string, BillingProduct>();

    protected Biller() {
    }

    public abstract string BillerCode { get; }

    public bool Available {
        get;
        protected set;
    }

    public Dictionary<string, BillingProduct> billingProducts {
        get { return _billingProducts; }
        set { _billingProducts = value; }
    }

    public abstract void Initialise();

    protected abstract void StartPurchase(string productId, string developerPayload = "");

    protected abstract void FinishPurchase(string productId, string transactionId);

    public abstract void RestoreTransactions();

    public abstract void ClearTransactions();

    /// <summary>
    /// A subclass returns true to block new purchases, and Purchase then fails with "consuming".
    /// </summary>
    protected virtual bool isConsuming() {
        return false;
    }

    /// <summary>
    /// Replays every queued purchase with slient set, so their server replies leave Processing
    /// untouched. The queue is then dropped, and later purchases go straight to startConsume.
    /// </summary>
    public void setReadyToConsume() {
        _readyToConsume = true;
        if (_itemNotConsumed != null) {
            for (int i = 0; i < _itemNotConsumed.Count; i++) {
                startConsume(_itemNotConsumed[i].productId, _itemNotConsumed[i].transactionId,
                    _itemNotConsumed[i].receipt, _itemNotConsumed[i].localPrice,
                    _itemNotConsumed[i].localCurrency, true);
            }
            _itemNotConsumed = null;
        }
    }

    public void Purchase(string productId, Action successDelegate_ = null, Action<string> failDelegate_ = null) {
        if (isConsuming()) {
            if (failDelegate_ != null) {
                failDelegate_("consuming");
            }
            return;
        }

        // A rejection here does not replace the stored callbacks, so an earlier purchase keeps its
        // own. The purchase is also rejected while Available is false.
        if (!Available || Processing) {
            if (failDelegate_ != null) {
                failDelegate_("processing");
            }

            return;
        }

        // Processing is set before the store call so a second Purchase is refused until a store or
        // server callback clears it.
        Processing = true;
        successDelegate = successDelegate_;
        failDelegate = failDelegate_;
        // The developer payload joins the user id, the product id and UtilDateTime.time of the
        // current UTC time with underscores. For example, uid 42 and product gems_1 give
        // "42_gems_1_" followed by that time value.
        StartPurchase(productId, GameUser.inst.uid + "_" + productId + "_" + UtilDateTime.time(DateTime.UtcNow));
    }

    public void OnPurchased(string productId, string transactionId, string receipt, decimal localPrice,
        string localCurrency) {
        // Verifies the purchase now if consumption is open; otherwise it is queued for
        // setReadyToConsume.
        if (_readyToConsume) {
            startConsume(productId, transactionId, receipt, localPrice, localCurrency, false);
        }else {
            if (_itemNotConsumed == null) {
                _itemNotConsumed = new List<BillingInventoryItem>();
            }
            _itemNotConsumed.Add(new BillingInventoryItem(productId, transactionId, receipt, localPrice, localCurrency));
        }
    }

    public void startConsume(string productId, string transactionId, string receipt, decimal localPrice,
        string localCurrency, bool slient) {
        // slient only selects the reply handler. When true, the reply leaves Processing set; when
        // false, the reply clears Processing afterwards.
        if (slient) {
            RpcCommandVerifyBilling command = new RpcCommandVerifyBilling(productId, BillerCode, transactionId, localPrice,
                localCurrency, receipt, OnPaymentCommandHandledSlient);
            command.execute();
        }else {
            RpcCommandVerifyBilling command = new RpcCommandVerifyBilling(productId, BillerCode, transactionId, localPrice,
                localCurrency, receipt, OnPaymentCommandHandledSetProcess);
            command.execute();
        }
    }

    /// <summary>
    /// A deferred purchase frees the purchase gate without calling either callback.
    /// </summary>
    public void OnDeferred(string productId) {
        Processing = false;
    }

    public void OnFailed(string productId, string reason) {
        if (failDelegate != null) {
            failDelegate(reason);
        }

        Processing = false;
    }

    public void OnTransactionsRestored(bool success) {
        Processing = false;
    }

    bool Processing {
        get { return _processing; }
        set { _processing = value; }
    }

    protected void OnPaymentCommandHandledSlient(RpcSuccessParam responseData) {
        OnPaymentCommandHandled(responseData, false);
    }

    protected void OnPaymentCommandHandledSetProcess(RpcSuccessParam responseData) {
        OnPaymentCommandHandled(responseData, true);
    }

    /// <summary>
    /// Code 1 for a product present in billingProducts finishes the store transaction and grants
    /// rewards. Code 2 only finishes the transaction and reports success. Any other code goes to
    /// the fail callback as "code:N", or to an error dialog if no callback is stored. Code 1 for a
    /// product missing from billingProducts also lands there, as "code:1".
    /// </summary>
    public void OnPaymentCommandHandled(RpcSuccessParam responseData, bool setProcess) {
        VALRARIX.ResponseCheckTransaction response = responseData.getBean<VALRARIX.ResponseCheckTransaction>();
        RpcCommandVerifyBilling command = responseData.command as RpcCommandVerifyBilling;

        BillingProduct billingProduct = billingProducts.ValueForKey(command.productId);

        if (billingProduct != null && response.responseCode == 1) {
            FinishPurchase(command.productId, command.transactionId);

            // Reward sources are tried in this order: the shop item config for the product id, the
            // month card, the starter bundle, then a special-deal bundle. A product that matches
            // none of them is still finished and reported as success.
            ConfigShopItem configShopItem = GamePropertyPool.inst.beanData.getConfigShopItem(billingProduct.id);

            if (configShopItem != null) {
                // The rewards are copied so that the first-purchase doubling below leaves the
                // config's own list unchanged.
                List<PB.PropertyItemBean> rewardClone = new List<PB.PropertyItemBean>();
                rewardClone.AddRange(configShopItem.reward);

                bool isFirstTimePurchase = false;
                // On shop tab 3, a product id not yet in purchasedList doubles the reward:
                // AddRange of the list onto itself turns [gems 100] into [gems 100, gems 100]. A
                // null purchasedList gives no bonus.
                if (configShopItem.tab == 3) {
                    if (GameUser.inst.purchasedList != null &&
                        GameUser.inst.purchasedList.IndexOf(configShopItem.billingProduct.id) <= -1) {
                        isFirstTimePurchase = true;
                        rewardClone.AddRange(rewardClone);
                        GameUser.inst.purchasedList.Add(configShopItem.billingProduct.id);
                    }
                }

                GameUser.inst.property.addReward(rewardClone, ItemPurpose.IAP);

                MonoBehaviorSingleton<AdsTracking>.Instance.TrackPurchase(
                    billingProduct.id,
                    billingProduct.localPrice,
                    billingProduct.currency
                );

                // gemAmount keeps the count of the last gem entry, while totalBoughtGems adds
                // every gem entry. For the doubled [gems 100, gems 100] that gives gemAmount 100
                // and totalBoughtGems +200.
                int gemAmount = 0;
                foreach (PB.PropertyItemBean reward in rewardClone) {
                    if (reward.id == IDToType.ID_GEMS) {
                        gemAmount = reward.count;
                        GameUser.inst.totalBoughtGems += gemAmount;
                    }
                }

                if (!isFirstTimePurchase) {
                    MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackPurchase(
                        command.transactionId,
                        billingProduct.id,
                        1,
                        billingProduct.currency,
                        billingProduct.localPrice,
                        configShopItem.billingProduct.defaultUsPrice,
                        gemAmount,
                        0);
                } else {
                    // A first purchase splits gemAmount across the last two arguments with integer
                    // division, so 100 gives 50 and 50, and 101 gives 50 and 50.
                    MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackPurchase(
                        command.transactionId,
                        billingProduct.id,
                        1,
                        billingProduct.currency,
                        billingProduct.localPrice,
                        configShopItem.billingProduct.defaultUsPrice,
                        gemAmount / 2,
                        gemAmount / 2);
                }
            }else if (billingProduct.id == IDToType.ID_MONTH_CARD) {
                // The month card's rewards and US price come from configBillingProductMap rather
                // than a shop item.
                ConfigBillingProduct monthCardProd = GamePropertyPool.inst.beanData.configBillingProductMap.ValueForKey(IDToType.ID_MONTH_CARD);
                GameUser.inst.property.addReward(monthCardProd.rewards, ItemPurpose.IAP);

                MonoBehaviorSingleton<AdsTracking>.Instance.TrackPurchase(
                    billingProduct.id,
                    billingProduct.localPrice,
                    billingProduct.currency
                );

                int gemAmount = 0;
                foreach (PB.PropertyItemBean reward in monthCardProd.rewards) {
                    if (reward.id == IDToType.ID_GEMS) {
                        gemAmount = reward.count;
                        GameUser.inst.totalBoughtGems += gemAmount;
                    }
                }

                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackPurchase(
                        command.transactionId,
                        billingProduct.id,
                        1,
                        billingProduct.currency,
                        billingProduct.localPrice,
                        monthCardProd.defaultUsPrice,
                        gemAmount,
                        0);
            }else if (billingProduct.id == IDToType.ID_STARTER_BUNDLE) {
                // Bundles only record the id in boughtBundles and send tracking with zero gem
                // amounts; no reward is added here.
                VALRARIX.BeanBundle bundle = GameUser.inst.DynamicServerData.starterBundle;

                GameUser.inst.boughtBundles.Add(billingProduct.id);

                MonoBehaviorSingleton<AdsTracking>.Instance.TrackPurchase(
                    billingProduct.id,
                    billingProduct.localPrice,
                    billingProduct.currency
                );

                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackPurchase(
                        command.transactionId,
                        billingProduct.id,
                        1,
                        billingProduct.currency,
                        billingProduct.localPrice,
                        bundle.usdPrice,
                        0,
                        0);
            } else if (UIPopupSpecialDeal.getBeanBundle(billingProduct.id) != null) {
				VALRARIX.BeanBundle bundle =  UIPopupSpecialDeal.getBeanBundle(billingProduct.id);

				GameUser.inst.boughtBundles.Add(billingProduct.id);

				MonoBehaviorSingleton<AdsTracking>.Instance.TrackPurchase(
					billingProduct.id,
					billingProduct.localPrice,
					billingProduct.currency
				);

				MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackPurchase(
					command.transactionId,
					billingProduct.id,
					1,
					billingProduct.currency,
					billingProduct.localPrice,
					bundle.usdPrice,
					0,
					0);
			}

            // Success is reported for every code-1 product found in billingProducts, whether or
            // not any reward branch matched.
            callSuccess();
        }else if (response.responseCode == 2) {
            FinishPurchase(command.productId, command.transactionId);
            callSuccess();
        }else {
            if (failDelegate != null) {
                failDelegate("code:" + response.responseCode);
            }else {
                GenericDialogController.ShowDialogWithMessage(Strings.BILLING_PURCHASE_INVALID.LocalizeWith(command.productId));
            }
        }

        // Only the non-silent path frees the purchase gate.
        if (setProcess) {
            Processing = false;
        }
    }

    private void callSuccess() {
        if (successDelegate != null) {
            // The success callback runs two seconds later through RpcProxyDelegator, not inside
            // this handler.
            RpcProxyDelegator.getInst().delayCall(2f, successDelegate);
        }
    }

    /// <summary>
    /// The code is ignored; this only frees the purchase gate.
    /// </summary>
    public void onPaymentFail(int code) {
        Processing = false;
    }
}
