/*
 * Drives the deeplink handler end to end: each case plays a scene and a deeplink through Play and
 * checks the console output, PlayerPrefs and the PlayerPrefs.json file. Deeplinks are a command
 * followed by dash-separated arguments, often ending in a URL to open. PlayerPrefs, the sign-in
 * state and the store and IAM settings are static, so state carries from one Play to the next.
 * Cases therefore compare coin balances before and after, delete the file so a later check proves
 * a fresh Save, and reset the store and IAM settings in a finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Facebook.Unity;
using Newtonsoft.Json;
using QuameVio;
using QuameVio.Lannodex;
using QuameVio.Purchasing;
using Sony;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Player;

public class DeeplinkTests
{
    /// <summary>
    /// Deeplinks give skus without this prefix, while analytics lines and the saved reward keys
    /// carry it: "pack1" appears as the prefix plus "pack1".
    /// </summary>
    private const string SkuPrefix = "com.telbetra.smurfslostvillage.";
    private const string PrefsFile = "PlayerPrefs.json";

    /// <summary>
    /// Reads the in-memory balance, which deleting the file does not clear.
    /// </summary>
    private static int Coins
    {
        get { return PlayerPrefs.GetInt(SmurfInventory.CoinsKey, 0); }
    }

    [Fact]
    public void PurchaseDeeplinksAskTheStoreAndAnswerItsResult()
    {
        // The JSON form gives sku, coin count and other rewards; its raw text is saved under
        // "deepRewards_" plus the full sku before the store answers.
        const string json = "{\"sku\":\"pack1\",\"coins\":100,\"aimline\":2}";
        var output = Play("Collection", "iap-" + json);
        Assert.Contains("Analytics: Store ATTEMPT sku=" + SkuPrefix + "pack1 coins=100 origin=Deeplink", output);
        Assert.Equal(json, PlayerPrefs.GetString("deepRewards_" + SkuPrefix + "pack1", null));
        // The store answers unpaid by default, so the attempt ends in FAIL and the failed popup,
        // and no reward is shown.
        Assert.Contains("Analytics: Store FAIL sku=" + SkuPrefix + "pack1 coins=100 origin=Deeplink", output);
        Assert.Contains("Purchase failed popup", output);
        Assert.DoesNotContain("Reward popup", output);

        File.Delete(PrefsFile);
        // A paid answer gives PURCHASE, and the IAM requestor replaces "Deeplink" as the analytics
        // origin.
        PurchaseService.Instance.answerPaid = true;
        IAM.lastRequestor = "springSale";
        try
        {
            // The short form iap-sku-amount grants the amount as CoinsSingle.
            output = Play("Collection", "iap-gems1-500");
        }
        finally
        {
            PurchaseService.Instance.answerPaid = false;
            IAM.lastRequestor = null;
        }

        Assert.Contains("Analytics: Store ATTEMPT sku=" + SkuPrefix + "gems1 coins=500 origin=springSale", output);
        Assert.Contains("Analytics: Store PURCHASE sku=" + SkuPrefix + "gems1 coins=500 origin=springSale", output);
        Assert.Contains("Reward popup (IAP): CoinsSingle x500", output);
        Assert.Contains("Store: fulfilled " + SkuPrefix + "gems1", output);
        // In the short form the saved value is the number 500, not JSON text.
        Assert.Contains("\"deepRewards_" + SkuPrefix + "gems1\":500", File.ReadAllText(PrefsFile));
    }

    [Fact]
    public void PurchaseDeeplinksThatCannotBeReadAskNothing()
    {
        // Broken JSON, a missing sku, an unknown reward key and a non-numeric amount each stop
        // before the store is asked.
        Assert.Contains("Error: [Sony.Deeplinks] Unable to decode rewards JSON.", Play("Collection", "iap-{coins"));
        Assert.Contains("Sku not supplied. Aborting sale deeplink.", Play("Collection", "iap-{\"coins\":5}"));
        var output = Play("Collection", "iap-{\"sku\":\"pack2\",\"gems\":5}");
        Assert.Contains("Deeplink rewards could not be parsed.", output);
        Assert.DoesNotContain("Analytics", output);
        Assert.Contains("Warning: [Sony.Deeplinks] Cannot parse IAM reward amount.", Play("Collection", "iap-gems1-lots"));
    }

    [Fact]
    public void GrantRewardsShowsTheRewardsAndOpensTheUrl()
    {
        var output = Play("Collection", "grantRewards-{\"hearts\":1,\"superFill\":2}-https://example.org/thanks");
        // Rewards appear in the JSON's order; removing "\r" lets the newline check hold with
        // either line ending.
        Assert.Contains("Reward popup (IAP): ExtraHearts x1\nReward popup (IAP): SuperFill x2", output.Replace("\r", ""));
        Assert.Contains("OpenURL: https://example.org/thanks", output);
    }

    [Fact]
    public void GrantCoinsAddsAndSavesThemAndShowsThePopupOfTheScreen()
    {
        // Deleting the file makes the later file check prove that grantCoins saved.
        File.Delete(PrefsFile);
        int before = Coins;
        var output = Play("Collection", "grantCoins-50-https://example.org/coins");
        Assert.Equal(before + 50, Coins);
        Assert.Contains("\"coins\":" + Coins, File.ReadAllText(PrefsFile));
        Assert.Contains("Purchase success popup: 50 coins", output);
        Assert.Contains("OpenURL: https://example.org/coins", output);

        // On the gameplay screen the same grant shows as a booster popup, and the URL may be left
        // out.
        Assert.Contains("Booster granted popup: CoinsSingle x7", Play("LannodexGameplay", "grantCoins-7"));
        Assert.Contains("Warning: [Sony.Deeplinks] Cannot parse IAM reward amount.", Play("Collection", "grantCoins-many"));
    }

    [Fact]
    public void GrantBoosterShowsThePopupOfTheScreen()
    {
        // grantBooster-type-count-URL takes the booster name in camel case, superFill for
        // SuperFill.
        var output = Play("LannodexGameplay", "grantBooster-superFill-2-https://example.org/boost");
        Assert.Contains("Booster granted popup: SuperFill x2", output);
        Assert.Contains("OpenURL: https://example.org/boost", output);
        Assert.Contains("Booster granted popup: UnlimitedHearts x1", Play("Collection", "grantBooster-unlimitedHearts-1"));
        output = Play("Collection", "grantBooster-laser-1");
        Assert.Contains("Warning: [Sony.Deeplinks] Cannot parse IAM reward type.", output);
        // An unknown booster type warns and opens no popup of any kind.
        Assert.DoesNotContain("popup", output);
    }

    [Fact]
    public void ConnectFacebookLogsInAndGivesItsReward()
    {
        int before = Coins;
        // Without an amount, connectFacebook only signs in and grants nothing.
        var output = Play("Collection", "connectFacebook");
        Assert.True(FB.IsLoggedIn);
        Assert.DoesNotContain("popup", output);
        Assert.Equal(before, Coins);

        File.Delete(PrefsFile);
        // With an amount, the coins are granted, shown and saved to the file.
        output = Play("Collection", "connectFacebook-20");
        Assert.Contains("Purchase success popup: 20 coins", output);
        Assert.Equal(before + 20, Coins);
        Assert.True(File.Exists(PrefsFile));
    }

    [Fact]
    public void EmailSupportOpensAnEscapedMailtoLink()
    {
        var output = Play("Collection", "emailSupport");
        // Takes the link after "OpenURL: ", nine characters, up to the end of its line.
        var url = output.Substring(output.IndexOf("OpenURL: ") + 9).Split('\n')[0].Trim();
        Assert.StartsWith("mailto:gamesupport@studio.example?subject=Lannodex&body=Add%20any%20additional", url);
        // Spaces must be sent as %20: neither '+' nor a raw space may appear in the link.
        Assert.DoesNotContain("+", url);
        Assert.DoesNotContain(" ", url);

        var body = WebUtility.UrlDecode(url.Substring(url.IndexOf("&body=") + 6));
        Assert.Contains("\nDevice ID: " + SystemInfo.deviceUniqueIdentifier + "\n", body);
        Assert.Contains("\nUser ID: " + LannodexSaveService.Instance.userId + "\n", body);
        // The sign-in state is static and an earlier case may have signed in, so the expected line
        // follows FB.IsLoggedIn.
        Assert.Contains("\nFacebook ID: " + (FB.IsLoggedIn ? AccessToken.CurrentAccessToken.UserId + " (Logged In)" : "(Not Logged In)") + "\n", body);
        Assert.Contains("\nDevice Version: " + SystemInfo.deviceModel + "\nClient Version: 1.0.0\nOS: " + SystemInfo.operatingSystem, body);
    }

    [Fact]
    public void ScreenCommandsOpenTheirScreens()
    {
        // Maps each command to the popup it opens on the Collection screen.
        var screens = new Dictionary<string, string>
        {
            {"showShop", "Coin shop popup"}, {"showSettings", "Settings popup"}, {"heartSend", "Leaderboard popup"},
            {"heartReceived", "Mailbox popup"}, {"papaQuest", "Papa quest popup"}, {"minimap", "Minimap event popup"},
            {"levelsChallenge", "Levels challenge popup"}, {"saleIAM", "Sale popup"}
        };
        foreach (var screen in screens)
            Assert.Contains(screen.Value, Play("Collection", screen.Key));
        // On the gameplay screen showShop opens the coin store instead.
        Assert.Contains("Coin store popup", Play("LannodexGameplay", "showShop"));

        foreach (var level in new[] {"startLevel", "heftysChallenge"})
        {
            // The scene load is queued, so its "Scene loaded" line proves a later frame ran within
            // Play.
            Assert.Contains("Scene loaded: LannodexGameplay", Play("Collection", level));
            Assert.Equal("LannodexGameplay", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        // showAppReviewPage and showAppStore open the same app page.
        const string appPage = "OpenURL: https://play.google.com/store/apps/details?id=com.telbetra.smurfslostvillage";
        Assert.Contains(appPage, Play("Collection", "showAppReviewPage"));
        Assert.Contains(appPage, Play("Collection", "showAppStore"));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sony+Pictures+Television", Play("LannodexGameplay", "showMoreGames"));
    }

    [Fact]
    public void ProcessSavedDeeplinkCompletesOncePopupsAreClosed()
    {
        // heartReceived completes in the same run, its completion right after the popup line.
        Assert.Contains("Mailbox popup\ncompleted", Play("Collection", "heartReceived").Replace("\r", ""));
        Assert.DoesNotContain("completed", Play("Collection", "showSettings"));
        // showSettings leaves the popup flag set, so the deeplink waits.
        Assert.True(Deeplinks.deeplinkPopupOpen);
        Deeplinks.deeplinkPopupOpen = false;
        // Clearing the flag lets a single frame complete the deeplink, which also clears the saved
        // link.
        Assert.Equal("completed\n", Capture(PlayerLoop.RunFrame).Replace("\r", ""));
        Assert.Null(Deeplinks.savedDeeplink);

        bool completed = false;
        // With nothing saved, the callback runs at once, and a null callback does not throw.
        Deeplinks.ProcessSavedDeeplink(() => completed = true);
        Assert.True(completed);
        Assert.Null(Record.Exception(() => Deeplinks.ProcessSavedDeeplink(null)));
    }

    [Fact]
    public void SavedRewardAmountsAreGivenOnceAndClearedFromTheEncryptedMap()
    {
        // The store answers unpaid here, yet the amount of 90 stays saved for the full sku.
        Play("Collection", "iap-coins9-90");
        Assert.Equal(90, Deeplinks.GetRewardAmount(SkuPrefix + "coins9"));
        // A second read gives null: an amount is given only once.
        Assert.Null(Deeplinks.GetRewardAmount(SkuPrefix + "coins9"));

        var map = new Dictionary<string, int> {{"a", 1}, {"b", 2}};
        // The reward map is JSON, encrypted and kept under PlayerPrefsRewardKey; clearing "a"
        // leaves only "b".
        PlayerPrefs.SetString(Deeplinks.PlayerPrefsRewardKey, Encryption.Encrypt(JsonConvert.SerializeObject(map)));
        Deeplinks.ClearRewardAmount("a");
        var left = Encryption.Decrypt(PlayerPrefs.GetString(Deeplinks.PlayerPrefsRewardKey, null));
        Assert.Equal(new Dictionary<string, int> {{"b", 2}}, JsonConvert.DeserializeObject<Dictionary<string, int>>(left));

        // Text that cannot be decrypted makes ClearRewardAmount log an error, which the test
        // expects in the captured output.
        PlayerPrefs.SetString(Deeplinks.PlayerPrefsRewardKey, "not encrypted");
        Assert.Contains("Error: [Sony.Deeplinks] SaveRewardAmount got ", Capture(() => Deeplinks.ClearRewardAmount("b")));
    }
}
