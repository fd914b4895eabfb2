/*
 * Plays the game's menus and popups in the Loader and Demo scenes through scripted actions and
 * timed waits, checking texts, visibility, scales and saved currency. Several popups animate while
 * they open or close, and the tests wait past those times because input is ignored during them.
 * Purchases go through AVInAppUnity and the AVAppConstants catalogue, and the Facebook tests log
 * in with name:score pairs.
 */
using System.Linq;
using AVSharedScripts;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void LoadingScreen_CoversTheScreen_GrowsTheLoader_FillsTheBar_ThenLoadsDemo()
    {
        Start("Loader");
        var background = Named("Background").transform.localScale;
        // The background is scaled to at least the screen size, and the loader starts almost at
        // zero.
        Assert.True(background.x >= Screen.width && background.y >= Screen.height - 0.01f);
        Assert.True(Named("Loader").transform.localScale.x < 0.01f);

        // By 1.1 seconds the loader is full size, and the two spinners have turned opposite ways.
        Host.Wait(1.1f);
        Assert.Equal(Vector3.one, Named("Loader").transform.localScale);
        Assert.True(Named("SpinnerOne").transform.localRotation.eulerAngles.z > 0);
        Assert.True(Named("SpinnerTwo").transform.localRotation.eulerAngles.z < 0);

        // About four seconds in, the bar is near half full and the label hidden; after about seven
        // seconds the Demo scene is loaded.
        Host.Wait(3);
        Assert.InRange(Named("LoadingBar").GetComponent<UIFilledSprite>().fillAmount, 0.45f, 0.55f);
        Assert.False(Named("LoadingLabel").activeSelf);

        Host.Wait(3.1f);
        Assert.Equal("Demo", Application.loadedLevelName);
        Assert.Contains("LoginText: Log in to Facebook to see your friends", Scenes.Texts());
    }

    [Fact]
    public void NotEnoughGems_SaysWhatIsNeeded_ShowsPrices_AnUnpaidPurchaseKeepsItOpen_APaidOneGrantsAndCloses()
    {
        Start("Demo");
        SaveData.Gems = 10;
        // With 10 gems and 11 needed, the text says 1 more gem in the singular; 12 gives 2 more
        // gems, and a need of 0 leaves the text empty.
        Do("open NotEnoughGems 11");
        Assert.Equal("you need 1 more gem", Text("NeedAmountText"));
        Assert.Equal(new[] { "$4.99", "$49.99", "$99.99", "$1.29", "$9.99", "$99.99" },
            new[] { "Cost1", "Cost2", "Cost3", "CostUG1", "CostUG2", "CostUG3" }.Select(Text).ToArray());
        Assert.False(Named("ButtonBuyUG1").activeSelf);
        Do("open NotEnoughGems 12");
        Assert.Equal("you need 2 more gems", Text("NeedAmountText"));
        Do("open NotEnoughGems 0", "wait 0.5");
        Assert.Equal(string.Empty, Text("NeedAmountText"));

        AVInAppID failed = null;
        AVInAppUnity.Instance.OnPurchaseFailed += id => failed = id;
        // This button's purchase fails and reports catalogue entry 9, while the popup stays open
        // and the gems stay at 10.
        Do("click ButtonBuy3");
        Assert.Same(AVAppConstants.InAppPurchases[9], failed);
        Assert.True(Named("NotEnoughGems").activeSelf);
        Assert.Equal(10, SaveData.Gems);

        // Completing entry 6 grants 25 gems, 10 to 35, and closes the popup.
        AVInAppUnity.Instance.CompleteTestPurchase(AVAppConstants.InAppPurchases[6]);
        Assert.Equal(35, SaveData.Gems);
        Assert.False(Named("NotEnoughGems").activeSelf);
    }

    [Fact]
    public void NotEnoughGems_CloseAndBackHideIt_ButNotWhileItOpens()
    {
        Start("Demo");
        // Back is ignored during the half-second opening and closes the popup after it.
        Do("open NotEnoughGems 5", "key Escape");
        Assert.True(Named("NotEnoughGems").activeSelf);
        Do("wait 0.5", "key Escape");
        Assert.False(Named("NotEnoughGems").activeSelf);
        Do("open NotEnoughGems 5", "wait 0.5", "click ButtonClose");
        Assert.False(Named("NotEnoughGems").activeSelf);
    }

    [Fact]
    public void FreeGems_TheFirstPressGrantsFiveSavedGemsAndCloses_NeverAgain()
    {
        Start("Demo");
        // A press before the popup has been open for a second grants nothing.
        Do("open FreeGems", "click ButtonGetFreeGems");
        Assert.Equal(0, SaveData.Gems);
        Do("wait 1", "click ButtonGetFreeGems");
        // The grant saves the gems and sets AwardedSaveMe to 1, which stops a second grant; the
        // popup then stays open on later presses.
        Assert.Equal(5, SaveData.Gems);
        Assert.Equal(1, PlayerPrefs.GetInt("AwardedSaveMe"));
        Assert.False(Named("FreeGems").activeSelf);

        Do("open FreeGems", "wait 1", "click ButtonGetFreeGems");
        Assert.Equal(5, SaveData.Gems);
        Assert.True(Named("FreeGems").activeSelf);
    }

    [Fact]
    public void FacebookPopup_GrowsOpen_CloseShrinksItAndShowsTheDeathMenu_BackIsIgnoredWhileAnimating()
    {
        Start("Demo");
        Do("open FacebookPopup");
        // The holder starts almost unscaled and reaches full size by 0.4 seconds, and Back is
        // ignored meanwhile.
        Assert.True(Named("Holder").transform.localScale.x < 0.1f);
        Do("key Escape", "wait 0.4");
        Assert.Equal(Vector3.one, Named("Holder").transform.localScale);
        Assert.True(Named("FacebookPopup").activeSelf);

        // Closing takes about 0.4 seconds: the popup is still active halfway and hidden
        // afterwards, with the death menu's Game Over text shown.
        Do("click CloseButton", "wait 0.2");
        Assert.True(Named("FacebookPopup").activeSelf);
        Do("wait 0.2");
        Assert.False(Named("FacebookPopup").activeSelf);
        Assert.Contains("GameOverText: Game Over", Scenes.Texts());
    }

    [Fact]
    public void FriendsAndLeaderboards_BuildsAlternatingRows_ResetsTheScroll_BackPops()
    {
        Start("Demo");
        Do("open FriendsAndLeaderboards");
        var rows = Named("FriendsParent").transform.Cast<Transform>().Select(t => t.name).ToList();
        // 43 friend rows on alternating backgrounds, 21 of one and 22 of the other, with a scroll
        // length of 8.6.
        Assert.Equal(43, rows.Count(name => name == "FriendName(Clone)"));
        Assert.Equal(21, rows.Count(name => name == "BackgroundPanel1(Clone)"));
        Assert.Equal(22, rows.Count(name => name == "BackgroundPanel2(Clone)"));
        var scroll = Named("FriendsScrollObject").GetComponent<tk2dUIScrollableArea>();
        Assert.Equal(8.6f, scroll.ContentLength, 3);

        // Switching to the Friends tab resets the scroll to the top.
        scroll.Value = 0.7f;
        Do("click Friends");
        Assert.Equal(0f, scroll.Value);
        Do("click Back");
        Assert.False(Named("FriendsAndLeaderboards").activeSelf);
    }

    [Fact]
    public void Leaderboard_ListsSignedInFriendsInOrder_WithPictures_LogoutClears_ALaterLoginListsAgain()
    {
        Start("Demo");
        Assert.True(Named("LoginPanel").activeSelf);
        // Logging in hides the login panel and lists friends by score, highest first, with digit
        // groups split by spaces and positions counted from 1.
        Do("login Ann:1500 Bob:250000");
        Assert.False(Named("LoginPanel").activeSelf);
        var rows = Named("LeaderboardRows").transform.Cast<Transform>().Select(t => t.GetComponent<RankingPrefab>()).ToList();
        Assert.Equal(new[] { "Bob", "250 000", "1", "Ann", "1 500", "2" },
            rows.SelectMany(r => new[] { r.nameText.text, r.scoreText.text, r.positionText.text }).ToArray());
        Assert.Contains("NameText: Bob", Scenes.Texts());

        var picture = new Texture2D(64, 64);
        // A picture delivered later for cached friend 1 lands on the second row's renderer.
        AVFacebook.Instance.GetCachedFriends()[1].DeliverProfilePicture(picture);
        Assert.Same(picture, rows[1].picture.renderer.material.mainTexture);

        // Logout removes every row, and a later login builds the list again from its own friends.
        Do("logout");
        Assert.Equal(0, Named("LeaderboardRows").transform.childCount);
        Do("login Cy:7");
        Assert.Equal("Cy", Named("LeaderboardRows").transform.Cast<Transform>().Single().GetComponent<RankingPrefab>().nameText.text);
    }

    [Fact]
    public void InGameFriends_ShowTheNextFriendToBeat_CountBeatenFriends_HideWhenAllPassedOrSignedOut()
    {
        Start("Demo");
        Do("login Cy:0 Ann:1500 Bob:1250000");
        Do("play");
        Host.Wait(0.05f);
        // During a run the panel shows the next friend's score above the player's, grouped with
        // commas, at full scale.
        Assert.Equal("1,500", Text("FriendScore"));
        Assert.Equal(Vector3.one, Named("FriendScore").transform.localScale);
        Assert.False(Mission.Progress.ContainsKey(MissionType.BeatFriendsScore));

        Do("score 2000");
        Host.Wait(0.05f);
        // At 2000 the next target is 1,250,000, shown smaller at 0.85 scale.
        Assert.Equal("1,250,000", Text("FriendScore"));
        Assert.Equal(0.85f, Named("FriendScore").transform.localScale.x, 3);
        Assert.True(Named("FriendsPanel").activeSelf);

        Do("score 2000000");
        Host.Wait(0.05f);
        // Passing everyone records 2 beaten friends for the mission, not 3, and hides the panel.
        Assert.Equal(2, Mission.Progress[MissionType.BeatFriendsScore]);
        Assert.False(Named("FriendsPanel").activeSelf);

        // A new run shows the panel again, and logging out hides it.
        Do("play", "score 0");
        Host.Wait(0.05f);
        Assert.True(Named("FriendsPanel").activeSelf);
        Do("logout");
        Assert.False(Named("FriendsPanel").activeSelf);
    }

    [Fact]
    public void PurchaseCatalogue_EachEntryGrantsWhatItSays_TheResourcePackOnlyOnce()
    {
        foreach (var id in AVAppConstants.InAppPurchases)
            id.OnBought();
        // Buying every entry once adds 2,001,000 coins and 1,350 gems in all, plus 5 super boosts
        // and 5 helmets.
        Assert.Equal(6000 + 40000 + 85000 + 175000 + 495000 + 1100000 + 100000, SaveData.Coins);
        Assert.Equal(25 + 125 + 350 + 750 + 100, SaveData.Gems);
        Assert.Equal(5, SaveData.SuperBoost);
        Assert.Equal(5, SaveData.Helmet);
        Assert.True(SaveData.BoughtResourcePack);

        // Buying entry 10 again changes neither gems nor helmets, so its grant is applied only
        // once.
        AVAppConstants.InAppPurchases[10].OnBought();
        Assert.Equal(1350, SaveData.Gems);
        Assert.Equal(5, SaveData.Helmet);
    }

    [Fact]
    public void BackKey_ReachesTheTopMenu()
    {
        Start("Demo");
        // Back closes the top menu first and then the one beneath it.
        Do("open DeathMenu", "open FriendsAndLeaderboards", "key Escape");
        Assert.False(Named("FriendsAndLeaderboards").activeSelf);
        Assert.True(Named("DeathMenu").activeSelf);
        Do("key Escape");
        Assert.False(Named("DeathMenu").activeSelf);
    }
}
