/*
 * Turns deeplink strings into in-game actions: store purchases whose rewards appear after the
 * purchase succeeds, direct coin and booster grants, a Facebook login with an optional coin bonus,
 * and navigation commands aimed at the current scene's HUD. Init must run first to set the static
 * instance. ProcessSavedDeeplink then sends the queued link to Process and starts a coroutine on
 * that instance, which waits for deeplinkPopupOpen to turn false before calling the completion
 * callback. Process writes a purchase's rewards, coin count and origin to static fields, and
 * HandlePurchaseResult reads them back when the purchase service answers, so only one deeplink
 * purchase's data is held at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuameVio;
using UnityEngine;
using QuameVio.Purchasing;
using QuameVio.Lannodex;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;

namespace Sony {
    public class Deeplinks : MonoBehaviour {
        /// <summary>
        /// Set only for showShop and showSettings links. WaitForDeeplinkDismissal keeps waiting
        /// until this is false again.
        /// </summary>
        public static bool deeplinkPopupOpen = false;
        /// <summary>
        /// Link queued for ProcessSavedDeeplink, which sets it to null once the link has been
        /// dispatched.
        /// </summary>
        public static string savedDeeplink = string.Empty;
        /// <summary>
        /// Static handlers use this component for logging, for running coroutines and for holding
        /// the Facebook reward amount.
        /// </summary>
        static Deeplinks instance;

        /// <summary>
        /// Coin count of the latest deeplink purchase, sent with both the attempt and the result
        /// analytics events.
        /// </summary>
        static int currentIapCoinReward;

        /// <summary>
        /// Reward bundle shown in the reward sequence after a successful purchase. A second
        /// purchase started before the first answers overwrites it.
        /// </summary>
        static RewardData currentIapRewards;
        /// <summary>
        /// Origin reported to analytics. It falls back to "Deeplink" when IAM has no last
        /// requestor.
        /// </summary>
        static string currentDeeplinkOrigin;

        /// <summary>
        /// Coins granted after a login started by a connectFacebook link. Zero means no reward
        /// handler is attached.
        /// </summary>
        int fbConnectRewardAmount = 0;

        /// <summary>
        /// PlayerPrefs key for the encrypted JSON map of product id to reward that
        /// ClearRewardAmount edits.
        /// </summary>
        public const string PlayerPrefsRewardKey = "deepRewards";

        #region Common Deeplinks Methods
        /// <summary>
        /// Keeps the first caller. Later calls from other components leave instance unchanged.
        /// </summary>
        public void Init() {
            if(instance == null) {
                instance = this;
            }
        }

        /// <summary>
        /// If nothing is queued or Init never ran, onComplete fires at once and the link is not
        /// processed.
        /// </summary>
        public static void ProcessSavedDeeplink(Action onComplete) {
            if(string.IsNullOrEmpty(savedDeeplink) || instance == null) {
                if(onComplete != null) {
                    onComplete();
                }
                return;
            }
            // For any other link the flag stays false, so the coroutine below finds it false on
            // its first check and calls onComplete immediately.
            deeplinkPopupOpen = (savedDeeplink == "showShop") || (savedDeeplink == "showSettings");

            Process(savedDeeplink);
            if (instance != null) {
                instance.StartCoroutine(instance.WaitForDeeplinkDismissal(onComplete));
            }
            // Cleared after dispatch so the same link isn't handled twice.
            savedDeeplink = null;
        }

        /// <summary>
        /// Branches match with Contains in a fixed order and the first match wins. That is why
        /// "iap-{" is tested before plain "iap-". A link that matches no prefix falls through to
        /// the exact-name command switch. The HUD and controller lookups run up front and return
        /// null when their scene isn't loaded.
        /// </summary>
        public static void Process(string link) {
            //Check to see if we are on the Collection screen and a deeplink is waiting
            CollectionHudManager cHUDManager = FindObjectOfType<CollectionHudManager>();
            CollectionController cController = FindObjectOfType<CollectionController>();

            //Check to see if we are on the Gameplay screen and a deeplink is waiting
            LannodexActualGame gController = FindObjectOfType<LannodexActualGame>();
            SmurfInventory invController = FindObjectOfType<SmurfInventory>();
            
            
            // JSON purchase form, for example iap-{"sku":"pack1","coins":500}. The prefix is
            // stripped and the rest is decoded as a table of reward keys plus the SKU.
            if (link.Contains("iap-{")) {
                link = link.Replace("iap-", string.Empty);
                Hashtable rewards = MiniJSON.jsonDecode(link) as Hashtable;

                if (rewards == null) {
                    SonyLog.Error(instance, "Unable to decode rewards JSON.");
                    return;
                }
                
                if(!rewards.ContainsKey("sku")) {
                    SonyLog.Error(instance, "Sku not supplied. Aborting sale deeplink.");
                    return;
                }
                
                // The same origin is used for the attempt event below and for the purchase or fail
                // event in HandlePurchaseResult.
                currentDeeplinkOrigin = IAM.lastRequestor ?? "Deeplink";
                
                string sku = rewards["sku"].ToString();
                currentIapRewards = ParseMessageRewards(rewards);
                // Coins default to 0 when the key is absent. Convert.ToInt32 throws on a value
                // that isn't numeric.
                int coinReward = currentIapCoinReward = rewards.ContainsKey("coins") ? Convert.ToInt32(rewards["coins"]) : 0;

                // The store product id is a fixed prefix plus the SKU from the payload. The same
                // prefix is used in the dash form below.
                string fullSku = "com.telbetra.smurfslostvillage." + sku;
                if (String.IsNullOrEmpty(sku)) {
                    SonyLog.Error(instance, "Deeplink purchase SKU is null.");
                    return;
                }
                // ParseMessageRewards adds entries only for recognised keys. A payload with just a
                // SKU, or only unknown keys, stops here before any purchase starts.
                if(currentIapRewards.boosters.Count == 0) {
                    SonyLog.Error(instance, "Deeplink rewards could not be parsed.");
                    return;
                }

                // The JSON without its prefix is stored under the product's key before the store
                // is contacted.
                SaveRewardAmount(fullSku, link);

                // The store answers through HandlePurchaseResult, which relies on the static
                // fields set just above.
                PurchaseService.Instance.PurchaseProduct(fullSku, HandlePurchaseResult);
                Analytics.Store_Event(StoreEffectorEnum.ATTEMPT, fullSku, coinReward, currentDeeplinkOrigin);
            }
            else if (link.Contains("iap-")) {
                // Dash form, for example iap-pack1-500, splits into ["pack1","500"] and buys pack1
                // with a single coin reward of 500. The SKU can't contain a dash here, because
                // token 1 is always read as the amount.
                string origin = currentDeeplinkOrigin = IAM.lastRequestor ?? "Deeplink";
                string linkSanitized = link.Replace("iap-", string.Empty);
                string[] sku_rewards = linkSanitized.Split('-');

                int rewardAmount;
                // A non-numeric amount only logs a warning, and no purchase is started.
                if (int.TryParse(sku_rewards[1], out rewardAmount)) {
                    currentIapCoinReward = rewardAmount;
                    string sku = "com.telbetra.smurfslostvillage." + sku_rewards[0];
                    currentIapRewards = new RewardData();
                    currentIapRewards.boosters.Add(new BoosterTouple(BoosterType.CoinsSingle, rewardAmount, null, null));

                    // The integer overload is used so GetRewardAmount can read the value back with
                    // GetInt.
                    SaveRewardAmount(sku, rewardAmount);

                    PurchaseService.Instance.PurchaseProduct(sku, HandlePurchaseResult);
                    Analytics.Store_Event(StoreEffectorEnum.ATTEMPT, sku, rewardAmount, origin);
                }
                else {
                    SonyLog.Warning(instance, "Cannot parse IAM reward amount.");
                }
            }


            // Handles deeplinks in the format: "grantRewards-{}-redirectUrl"
            else if (link.Contains("grantRewards-{")) {
                // For example grantRewards-{"coins":100}-url. The split is limited to two parts,
                // so dashes inside the URL stay in token 1.
                link = link.Replace("grantRewards-", string.Empty);
                string[] payloadTokens = link.Split(new[] {'-'}, 2);     // Payload will be at index 0. url at index 1.
                Hashtable rewards = MiniJSON.jsonDecode(payloadTokens[0]) as Hashtable;

                if (rewards == null) {
                    SonyLog.Error(instance, "Unable to decode rewards JSON.");
                    return;
                }
				currentDeeplinkOrigin = IAM.lastRequestor ?? "Deeplink";
				
                // No purchase happens here. The rewards are popped only when the Collection scene
                // is active, and in any other scene this branch shows nothing.
                currentIapRewards = ParseMessageRewards(rewards);
               
                Scene activeScene = SceneManager.GetActiveScene();
                if (activeScene.name == "Collection") {
					cHUDManager.rewardSequenceHud.PopRewards(currentIapRewards, RewardSequenceType.IAP, null, false);
                    
                    // Start the Exit Sequence w/ redirect url if the String payload exists
                    if (payloadTokens.Length == 2) {
                        // The redirect opens only inside the Collection branch, after the rewards
                        // have been popped.
                        Application.OpenURL(payloadTokens[1]);
                    }
                }
            }

            // Handles deeplinks in the format: "grantCoins-coinAmount redirectURL"
            else if (link.Contains("grantCoins-")) {
                // For example grantCoins-250-url gives ["250","url"]. Coins are added and saved
                // before any popup is shown.
                link = link.Replace("grantCoins-", string.Empty);
                string[] linkTokens = link.Split(new[] {'-'}, 2);
                int coinAmount = 0;
                if (int.TryParse(linkTokens[0], out coinAmount)) {
                    SmurfInventory.AddCoins(coinAmount, CoinEffector.GIFTIAM);
                    LannodexSaveService.Instance.Save(true);
                
                    // The popup depends on the scene. In scenes other than Collection and
                    // LannodexGameplay the coins are still granted, but silently.
                    Scene activeScene = SceneManager.GetActiveScene();
                    if (activeScene.name == "Collection") {
                        cHUDManager.OpenPurchaseSuccessPopup(coinAmount);
                    } else if (SceneManager.GetActiveScene().name == "LannodexGameplay") {
                        //This is a terrible hack to give coins from the gameplay, but it is the only block to the wall I could find to trigger this local notification while in gameplay
                        gController.OpenBoosterGrantedPopup(BoosterType.CoinsSingle, coinAmount);
                    }
                } else {
                    SonyLog.Warning(instance, "Cannot parse IAM reward amount.");
                }
                // Start the Exit Sequence w/ redirect url if the String payload exists
                if (linkTokens.Length == 2) {
                    Application.OpenURL(linkTokens[1]);
                }
            }

            // Handles deeplinks in the format: "grantBooster-boosterType-count redirectURL"
            else if (link.Contains("grantBooster-")) {
                link = link.Replace("grantBooster-", string.Empty);
                // For example grantBooster-aimLine-2-url splits into type, count and URL. An
                // unknown type name returns before any popup or redirect.
                string[] linkTokens = link.Split(new[] {'-'}, 3);        // process the main string

                BoosterType boosterType;
                switch (linkTokens[0])
                {
                    case "aimLine":
                        boosterType = BoosterType.Aimline;
                        break;
                    case "moreBubbles":
                        boosterType = BoosterType.MoreBubbles;
                        break;
                    case "queueExtend":
                        boosterType = BoosterType.QueueExtend;
                        break;
                    case "rainbowBubble":
                        boosterType = BoosterType.RainbowBubble;
                        break;
                    case "superFill":
                        boosterType = BoosterType.SuperFill;
                        break;
                    case "unlimitedHearts":
                        boosterType = BoosterType.UnlimitedHearts;
                        break;
                    default:
                        SonyLog.Warning(instance, "Cannot parse IAM reward type.");
                        return;
                }

                // The count defaults to 1 when it is omitted. TryParse writes 0 on failure, so the
                // reset back to 1 is needed.
                int boosterAmount = 1;
                if (linkTokens.Length > 1 && !int.TryParse(linkTokens[1], out boosterAmount)) {
                    SonyLog.Warning(instance, "Cannot parse IAM reward amount.");
                    boosterAmount = 1;
                }
                
                // This branch only passes the type and count to the scene's popup method. It adds
                // nothing to the inventory itself.
                Scene activeScene = SceneManager.GetActiveScene();
                if (activeScene.name == "Collection") {
                    cHUDManager.OpenBoosterGrantedPopup(boosterType, boosterAmount);
                } else if (SceneManager.GetActiveScene().name == "LannodexGameplay") {
                    gController.OpenBoosterGrantedPopup(boosterType, boosterAmount);
                }

                // Start the Exit Sequence w/ redirect url if the String payload exists
                if (linkTokens.Length == 3) {
                    Application.OpenURL(linkTokens[2]);
                }
            }

            //Deeplink Rewards for existing Facebook Connections
            //String format: connectFacebook or connectFacebook-rewardAmount
            else if(link.Contains("connectFacebook")) {
                // For example connectFacebook-300 sets the reward to 300. Non-numeric text after
                // the first dash makes TryParse store 0. Without a dash, the value left by any
                // earlier link is kept.
                if(link.Contains("-")) {
                    int.TryParse(link.Substring(link.IndexOf("-") + 1), out instance.fbConnectRewardAmount);
                }
                
                // The handler is attached only for a non-zero reward and detaches itself after the
                // first successful login, so one link pays once.
                if(instance.fbConnectRewardAmount != 0) {
                    FbService.instance.LoginSuccessEvent += instance.HandleFBConnectReward;
                }
                string[] perms = new string[] { "public_profile", "email", "user_friends" };
                FbService.instance.Login(perms);
            } else {

            //Looking for a command to do an action
                switch (link) {
                    case "emailSupport":
                        instance.EmailSupport();
                        break;

                    case "showShop":
                        // Only the Collection and LannodexGameplay scenes respond. Elsewhere the
                        // shop is not opened.
                        if (SceneManager.GetActiveScene().name == "Collection") { 
                            cHUDManager.HandleCoinShopRequested();
                        } else if(SceneManager.GetActiveScene().name == "LannodexGameplay") {
                            gController.OpenCoinStoreFromDeeplink();
                        }                        
                        break;

                    case "showSettings":
                        if (cHUDManager != null) {
                            cHUDManager.OpenSettingsPopup();
                        } else {
                            // With no collection HUD no popup opens, so the flag is cleared here
                            // to let ProcessSavedDeeplink's wait finish.
                            deeplinkPopupOpen = false;
                        }
                        break;

                    case "heartSend":
                        if (cHUDManager != null) {
                            cHUDManager.HandleLeaderboardButtonClicked();
                        }
                        break;

                    case "heartReceived":
                        if (cHUDManager != null) {
                            cHUDManager.OpenMailboxPopup();
                        }
                        break;

                    case "startLevel":
                        if (cHUDManager != null) {
                            cHUDManager.HandleGameplayRequested();
                        }
                        break;

                    case "heftysChallenge":
                        if (cHUDManager != null) {
                            cHUDManager.HandleHeftysChallengeGameplayRequested();
                        }
                        break;

                    case "mission":
                        break;

                    case "missionBook":
                        break;

                    case "papaQuest":
                        // Each of these HUD commands acts only if a matching component exists in
                        // the loaded scene.
                        if(FindObjectOfType<PapaQuestHUD>() != null) {
                            FindObjectOfType<PapaQuestHUD>().PopQuestPopup();
                        }
                        break;

                    case "minimap":
                        if (FindObjectOfType<LannodexMinimapEventHUD>() != null) {
                            FindObjectOfType<LannodexMinimapEventHUD>().OnClick();
                        }
                        break;

                    case "levelsChallenge":
                        if (FindObjectOfType<SeasonalEventHUD>() != null) {
                            FindObjectOfType<SeasonalEventHUD>().OnClick();
                        }
                        break;

                    case "saleIAM":
                        if (FindObjectOfType<IamSaleButton>() != null) {
                            FindObjectOfType<IamSaleButton>().ShowIAM();
                        }
                        break;

                    // This case and showAppStore open the same store page.
                    case "showAppReviewPage":
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telbetra.smurfslostvillage");
                        break;

                    case "showAppStore":
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telbetra.smurfslostvillage");
                        break;

                    case "showMoreGames":
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sony+Pictures+Television");
                        break;
                    // Recognised, but it performs no action.
                    case "requestPushPermission":
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Purchase service callback. On success it logs the purchase, pops the rewards when the
        /// Collection scene is active, clears the stored reward, saves, and finally calls fulfill.
        /// Each null check returns early and skips every later step. On failure it logs a fail
        /// event and shows the scene's failure popup.
        /// </summary>
        static void HandlePurchaseResult(string sku, UnityEngine.Purchasing.Product p, bool wasSuccessful, Action fulfill) {
            
            CollectionHudManager cHUDManager = FindObjectOfType<CollectionHudManager>();
            
            LannodexActualGame gController = FindObjectOfType<LannodexActualGame>();
            SmurfInventory invController = FindObjectOfType<SmurfInventory>();
            
            if (wasSuccessful && p != null) {
                Analytics.Store_Event(StoreEffectorEnum.PURCHASE, p.definition.id, currentIapCoinReward, currentDeeplinkOrigin);
                // With no SmurfInventory in the scene the method returns here, so no rewards are
                // shown, nothing is saved and fulfill is never called.
                if (invController == null) {
                    SonyLog.Error(instance, "Null inventory");
                    return;
                }
                if (SceneManager.GetActiveScene().name == "Collection") {                   
                    cHUDManager.rewardSequenceHud.PopRewards(currentIapRewards, RewardSequenceType.IAP, null, false);
                }
                
                LannodexSaveService saveService = LannodexSaveService.Instance;
                // The stored reward is cleared before the save service is checked, so it is
                // removed even when saving is skipped.
                ClearRewardAmount(sku);

                if (saveService == null){
					SonyLog.Error(instance, "Null SaveService");
                    return;
                }

                saveService.Save(true);

                if (fulfill == null){
                    SonyLog.Error(instance, "Null fulfill");
                    return;
                }

                // Called last, so the purchase is completed only after the save has run.
                fulfill();

            } else {
                // Falls back to the requested SKU when the store returned no product, so the fail
                // event still names an id.
                string id = sku;
                if(p != null) {
                    id = p.definition.id;
                }
                Analytics.Store_Event(StoreEffectorEnum.FAIL, id, currentIapCoinReward, currentDeeplinkOrigin);
                
                if (SceneManager.GetActiveScene().name == "Collection" && cHUDManager != null) {
                    cHUDManager.OpenPurchaseFailedPopup();
                } else if(SceneManager.GetActiveScene().name == "LannodexGameplay" && gController != null) {
                    gController.OpenPurchaseFailedPopup();
                }
            }

        }

        /// <summary>
        /// Reads the map stored under PlayerPrefsRewardKey, decrypts it and deserialises it. It
        /// then removes the product and writes the map back encrypted, but only if the product was
        /// present. A missing or empty pref gives an empty map and no write. Any exception is
        /// logged and swallowed.
        /// </summary>
        public static void ClearRewardAmount(string productId) {
            try {
                string strInput = PlayerPrefs.GetString(PlayerPrefsRewardKey, null);

                Dictionary<string, int> rewardsMap = new Dictionary<string, int>();
                if (!string.IsNullOrEmpty(strInput)) {
                    //Decode string then deserialize
                    strInput = QuameVio.Encryption.Decrypt(strInput);
                    rewardsMap = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, int>>(strInput);
                }
                if (rewardsMap.ContainsKey(productId)) {
                    rewardsMap.Remove(productId);
                    //If we didn't have to remove, then there is no need to serialize
                    strInput = Newtonsoft.Json.JsonConvert.SerializeObject(rewardsMap);
                    strInput = QuameVio.Encryption.Encrypt(strInput);
                    PlayerPrefs.SetString(PlayerPrefsRewardKey, strInput);
                }
            } catch (Exception ex) {
                SonyLog.Error(instance, "SaveRewardAmount got " + ex + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Stored under the prefix, an underscore and the product id. GetRewardAmount reads it with
        /// GetInt.
        /// </summary>
        static void SaveRewardAmount(string productId, int rewardAmount) {
            PlayerPrefs.SetInt("deepRewards_" + productId, rewardAmount);
        }
        /// <summary>
        /// String overload for JSON reward payloads, stored under the same per-product key pattern.
        /// </summary>
        static void SaveRewardAmount(string productId, string rewardJson) {
            PlayerPrefs.SetString("deepRewards_" + productId, rewardJson);
        }

        /// <summary>
        /// Reading the value also deletes it. For example, a stored 500 returns 500 on the first
        /// call and null on the next. A stored -1 can't be told apart from a missing key.
        /// </summary>
        public static int? GetRewardAmount(string productId) {
            int rewardAmount = PlayerPrefs.GetInt("deepRewards_" + productId, -1);
            if(rewardAmount == -1) {
                return null;
            }
            PlayerPrefs.DeleteKey("deepRewards_" + productId);
            return rewardAmount;
        }

        #endregion

        #region Unique Deeplinks Methods
        /// <summary>
        /// Shows the success popup if the collection HUD exists, adds the coins, saves, then
        /// unsubscribes so later logins grant nothing.
        /// </summary>
        void HandleFBConnectReward() {
            CollectionHudManager cHUDManager = FindObjectOfType<CollectionHudManager>();
            if (cHUDManager != null) {
                cHUDManager.OpenPurchaseSuccessPopup(fbConnectRewardAmount);
            }
            
            SmurfInventory.AddCoins(fbConnectRewardAmount, CoinEffector.GIFTFBCONNECT);
            LannodexSaveService.Instance.Save(true);
            
            FbService.instance.LoginSuccessEvent -= HandleFBConnectReward;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Checks the flag once per frame and calls onComplete when the flag is false. If it is
        /// already false at the start, that happens at once.
        /// </summary>
        IEnumerator WaitForDeeplinkDismissal(System.Action onComplete) {
            while (deeplinkPopupOpen) {
                yield return null;
            }
            if (onComplete != null) {
                onComplete();
            }
            yield break;
        }

        /// <summary>
        /// Opens a mailto link whose body lists the device id, user id, Facebook status, model,
        /// client version and OS.
        /// </summary>
        void EmailSupport() {
            LannodexSaveService saveService = LannodexSaveService.Instance;
            string strSubject = "Lannodex";
            strSubject = WWW.EscapeURL(strSubject);
            // EscapeURL encodes spaces as "+". They are replaced with %20 so the mail client shows
            // them as spaces.
            strSubject = strSubject.Replace("+", "%20");

            string fbId = String.Empty;
            // Three cases: a logged-in user id, logged in without a token, or not logged in.
            if (Facebook.Unity.FB.IsLoggedIn) {
                if (Facebook.Unity.AccessToken.CurrentAccessToken != null) {
                    fbId = Facebook.Unity.AccessToken.CurrentAccessToken.UserId + " (Logged In)";
                } else {
                    fbId = "(Not Available)";
                }
            } else {
                fbId = "(Not Logged In)";
            }

            //Email Body
            string strBody = "Add any additional details of the issue here" +
                            "\n\n" +
                            "Device ID: " + SystemInfo.deviceUniqueIdentifier +
                            "\n" +
                            "User ID: " + saveService.userId +
                            "\n" +
                            "Facebook ID: " + fbId +
                            "\n" +
                            "Device Version: " + SystemInfo.deviceModel +
                            "\n" +
                            "Client Version: " + CurrentBundleVersion.version +
                            "\n" +
                            "OS: " + SystemInfo.operatingSystem;
            strBody = WWW.EscapeURL(strBody);
            strBody = strBody.Replace("+", "%20");
            string email = "gamesupport@studio.example";
            string link = "mailto:" + email + "?subject=" + strSubject + "&body=" + strBody;
            Application.OpenURL(link);
        }

        /// <summary>
        /// Each recognised key adds one booster entry, in the fixed order below, and unknown keys
        /// are ignored. For example {"coins":100,"hearts":2} yields a CoinsSingle 100 entry and an
        /// ExtraHearts 2 entry. Non-numeric values make Convert.ToInt32 throw.
        /// </summary>
        static RewardData ParseMessageRewards(Hashtable payload) {
            RewardData rewards = new RewardData();
            if (payload.ContainsKey("coins"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.CoinsSingle, Convert.ToInt32(payload["coins"])));
            if (payload.ContainsKey("hearts"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.ExtraHearts, Convert.ToInt32(payload["hearts"])));
            if (payload.ContainsKey("unlimitedHearts"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.UnlimitedHearts, Convert.ToInt32(payload["unlimitedHearts"])));
            if (payload.ContainsKey("aimline"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.Aimline, Convert.ToInt32(payload["aimline"])));
            if (payload.ContainsKey("superFill"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.SuperFill, Convert.ToInt32(payload["superFill"])));
            if (payload.ContainsKey("rainbowBubble"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.RainbowBubble, Convert.ToInt32(payload["rainbowBubble"])));
            if (payload.ContainsKey("queueExtend"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.QueueExtend, Convert.ToInt32(payload["queueExtend"])));
            if (payload.ContainsKey("moreBubbles"))
                rewards.boosters.Add(new BoosterTouple(BoosterType.MoreBubbles, Convert.ToInt32(payload["moreBubbles"])));

            return rewards;
        }


        #endregion
    }
}
