/*
 * Builds each scene from code in place of a scene file. Register maps three scene names to
 * builders. Each builder creates named objects with Add and Text and wires their components'
 * public fields, leaving menus and templates inactive until something shows them. Find,
 * ClickObject and Texts then let the console reach those objects by name and read what they show.
 * They look only at objects that are active in the hierarchy, so anything under an inactive parent
 * stays hidden from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AVSharedScripts;
using UnityEngine;

/// <summary>
/// The host's part of what Unity's scene files hold: the objects of each scene, their fields wired.
/// Objects kept under an inactive "Prefabs" holder play the prefabs the scripts copy.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Scenes["Loader"] = BuildLoader;
        Host.Scenes["Demo"] = BuildDemo;
        // RunEdit needs only REMain, whose Awake sets up the data store and whose OnGUI draws the
        // editor.
        Host.Scenes["RunEdit"] = () => new GameObject("RunEdit").AddComponent<REMain>();
    }

    static void BuildLoader()
    {
        var loader = new GameObject("LoadWebGame").AddComponent<LoadWebGame>();
        loader.backgroundTexture = Add<UISprite>("Background", null);
        // Loader groups the label, both spinners and the bar under one parent, while the
        // background and Box10Button sit at the root.
        loader.LoaderParent = new GameObject("Loader");
        var parent = loader.LoaderParent.transform;
        loader.loadingLabel = Add<UILabel>("LoadingLabel", parent);
        loader.loadingLabel.text = "Loading...";
        loader.loadingRotationSpriteOne = Add<UISprite>("SpinnerOne", parent);
        loader.loadingRotationSpriteTwo = Add<UISprite>("SpinnerTwo", parent);
        loader.loadingBar = Add<UIFilledSprite>("LoadingBar", parent);
        loader.Box10Button = Add<ButtonEventHandler>("Box10Button", null);
    }

    static void BuildDemo()
    {
        var prefabs = new GameObject("Prefabs");
        // Inactive, so its children serve as templates: Find and Texts never see them, yet they
        // stay available as the objects scripts copy.
        prefabs.SetActive(false);

        // The controller's Awake stores it as the static instance, so the static Play calls use
        // this source and the two named clips.
        var audio = new GameObject("Audio").AddComponent<GameAudioController>();
        audio.Source = audio.gameObject.AddComponent<AudioSource>();
        audio.MenuBack = new AudioClip { name = "MenuBack" };
        audio.BuyIAP = new AudioClip { name = "BuyIAP" };

        var manager = new GameObject("MenuManager").AddComponent<NMenuManager>();
        // An IMenu whose Game Over text stays hidden until IMenu.Show activates it, as
        // OnDeathMenuShow does by pushing it.
        manager.DeathMenu = Add<IMenu>("DeathMenu", null);
        Text("GameOverText", manager.DeathMenu.transform, "Game Over");
        manager.DeathMenu.gameObject.SetActive(false);
        // Must be set, because on every Escape press NMenuManager.Update checks this menu's active
        // flag before it looks at the stack.
        manager.NotEnoughGemsMenu = BuildNotEnoughGems();
        BuildFreeGems();
        BuildFacebookPopup();
        BuildFriendsAndLeaderboards();
        BuildLeaderboard(prefabs.transform);
        BuildInGameFriends(prefabs.transform);
        BuildHouseAds();
    }

    static MenuNotEnoughGems BuildNotEnoughGems()
    {
        var menu = Add<MenuNotEnoughGems>("NotEnoughGems", null);
        menu.ScaleParent = new GameObject("ScaleParent");
        var parent = menu.ScaleParent.transform;
        // The need text and all seven buttons hang under ScaleParent, a child of the menu, and
        // each buy button carries its own cost text.
        parent.parent = menu.transform;
        menu.needAmountTxt = Text("NeedAmountText", parent, string.Empty);
        menu.ButtonClose = Add<tk2dUIItem>("ButtonClose", parent);
        menu.ButtonBuy1 = Add<tk2dUIItem>("ButtonBuy1", parent);
        menu.ButtonBuy2 = Add<tk2dUIItem>("ButtonBuy2", parent);
        menu.ButtonBuy3 = Add<tk2dUIItem>("ButtonBuy3", parent);
        menu.ButtonBuyUG1 = Add<tk2dUIItem>("ButtonBuyUG1", parent);
        menu.ButtonBuyUG2 = Add<tk2dUIItem>("ButtonBuyUG2", parent);
        menu.ButtonBuyUG3 = Add<tk2dUIItem>("ButtonBuyUG3", parent);
        menu.cost1 = Text("Cost1", menu.ButtonBuy1.transform, string.Empty);
        menu.cost2 = Text("Cost2", menu.ButtonBuy2.transform, string.Empty);
        menu.cost3 = Text("Cost3", menu.ButtonBuy3.transform, string.Empty);
        menu.costUG1 = Text("CostUG1", menu.ButtonBuyUG1.transform, string.Empty);
        menu.costUG2 = Text("CostUG2", menu.ButtonBuyUG2.transform, string.Empty);
        menu.costUG3 = Text("CostUG3", menu.ButtonBuyUG3.transform, string.Empty);
        // Inactive until shown; while it is active, NMenuManager sends Escape to it before the top
        // of the stack.
        menu.gameObject.SetActive(false);
        return menu;
    }

    static void BuildFreeGems()
    {
        var menu = Add<MenuFreeGemsInfoPanel>("FreeGems", null);
        // Here ScaleParent is the menu's own object rather than a separate child.
        menu.ScaleParent = menu.gameObject;
        menu.ButtonGetFreeGems = Add<ButtonEventHandler>("ButtonGetFreeGems", menu.transform);
        Text("FreeGemsText", menu.transform, "Get 5 free gems");
        menu.gameObject.SetActive(false);
    }

    static void BuildFacebookPopup()
    {
        var menu = Add<MenuFacebookPopup>("FacebookPopup", null);
        menu.Holder = new GameObject("Holder");
        // The buttons and the text hang under Holder, a child of the menu, not on the menu itself.
        menu.Holder.transform.parent = menu.transform;
        menu.CloseButton = Add<tk2dUIItem>("CloseButton", menu.Holder.transform);
        menu.ConnectButton = Add<tk2dUIItem>("ConnectButton", menu.Holder.transform);
        Text("FacebookPopupText", menu.Holder.transform, "Connect to play with your friends");
        menu.gameObject.SetActive(false);
    }

    static void BuildFriendsAndLeaderboards()
    {
        var menu = Add<MenuFriendsAndLeaderboards>("FriendsAndLeaderboards", null);
        var t = menu.transform;
        menu.Back = Add<tk2dUIItem>("Back", t);
        menu.Friends = Add<tk2dUIItem>("Friends", t);
        menu.LocalLeaderboards = Add<tk2dUIItem>("LocalLeaderboards", t);
        menu.GlobalLeaderboards = Add<tk2dUIItem>("GlobalLeaderboards", t);
        menu.FriendsScrollObject = new GameObject("FriendsScrollObject");
        menu.FriendsScrollObject.transform.parent = t;
        menu.FriendsScroll = menu.FriendsScrollObject.AddComponent<tk2dUIScrollableArea>();
        menu.FriendsParent = new GameObject("FriendsParent").transform;
        menu.FriendsParent.parent = menu.FriendsScrollObject.transform;

        // RowTemplates is inactive, so the name, panels and runs texts wired below are row parts
        // that Find and Texts never list; the runs-complete texts start as 50/50 runs.
        var rowTemplates = new GameObject("RowTemplates").transform;
        rowTemplates.parent = t;
        rowTemplates.gameObject.SetActive(false);
        menu.FriendsName = Text("FriendName", rowTemplates, string.Empty);
        menu.BackgroundPanel1 = Add<tk2dSprite>("BackgroundPanel1", rowTemplates);
        menu.BackgroundPanel2 = Add<tk2dSprite>("BackgroundPanel2", rowTemplates);
        menu.RunsPanel = new GameObject("RunsPanel");
        menu.RunsPanel.transform.parent = rowTemplates;
        menu.RunsCompletePanel = new GameObject("RunsCompletePanel");
        menu.RunsCompletePanel.transform.parent = rowTemplates;
        menu.FacebookImage = new GameObject("FacebookImage");
        menu.FacebookImage.transform.parent = rowTemplates;
        menu.RunsFrontText = Text("RunsFrontText", rowTemplates, string.Empty);
        menu.RunsBackText = Text("RunsBackText", rowTemplates, string.Empty);
        menu.RunsCompleteFrontText = Text("RunsCompleteFrontText", rowTemplates, "50/50 runs");
        menu.RunsCompleteBackText = Text("RunsCompleteBackText", rowTemplates, "50/50 runs");
        menu.gameObject.SetActive(false);
    }

    static void BuildLeaderboard(Transform prefabs)
    {
        // The ranking row lives under the inactive prefabs holder and is handed to the leaderboard
        // as rankingPrefab, along with its name, score and position texts and its picture.
        var ranking = Add<RankingPrefab>("Ranking", prefabs);
        ranking.nameText = Text("NameText", ranking.transform, string.Empty);
        ranking.scoreText = Text("ScoreText", ranking.transform, string.Empty);
        ranking.positionText = Text("PositionText", ranking.transform, string.Empty);
        ranking.picture = Add<MeshRenderer>("Picture", ranking.transform).gameObject;

        // The leaderboard itself sits at the root and stays active, so look lists its login panel
        // text.
        var leaderboard = new GameObject("Leaderboard").AddComponent<Leaderboard>();
        leaderboard.scroll = leaderboard.gameObject.AddComponent<tk2dUIScrollableArea>();
        leaderboard.scrollContainer = new GameObject("LeaderboardRows");
        leaderboard.scrollContainer.transform.parent = leaderboard.transform;
        leaderboard.rankingPrefab = ranking.gameObject;
        leaderboard.loginStuff = new GameObject("LoginPanel");
        leaderboard.loginStuff.transform.parent = leaderboard.transform;
        Text("LoginText", leaderboard.loginStuff.transform, "Log in to Facebook to see your friends");
    }

    static void BuildInGameFriends(Transform prefabs)
    {
        var friends = new GameObject("InGameFriends").AddComponent<InGameFacebookFriends>();
        // Only the picture is a template under the prefabs holder; the panel with the score text
        // is the friends object's own child and starts inactive.
        friends.FacebookProfileImage = Add<MeshRenderer>("FriendPicture", prefabs).gameObject;
        friends.FriendsPanel = new GameObject("FriendsPanel").transform;
        friends.FriendsPanel.parent = friends.transform;
        friends.ScoreText = Text("FriendScore", friends.FriendsPanel, string.Empty);
        friends.FriendsPanel.gameObject.SetActive(false);
    }

    static void BuildHouseAds()
    {
        var slider = new GameObject("HouseAds").AddComponent<HouseAdSlider>();
        var holder = new GameObject("AdHolder").transform;
        holder.parent = slider.transform;
        // adHolder is not public, so it is set by reflection; if the field were not found,
        // GetField would return null and SetValue would throw.
        typeof(HouseAdSlider).GetField("adHolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(slider, holder);
        // Makes three ads with slot ids "1" to "3", each with a HouseAdN button under the holder.
        // Because ad is declared inside the loop, each handler keeps its own ad: "click HouseAd2"
        // reaches ClickObject, which finds no tk2dUIItem and sends OnClick, and ButtonEventHandler
        // then raises onTouchUpInside, which presses the second ad.
        for (var i = 1; i <= 3; i++)
        {
            var ad = new AVHouseAd { slotId = i.ToString(), adURL = "market://details?id=" + AVAppConstants.AndroidPackageName };
            var button = Add<ButtonEventHandler>("HouseAd" + i, holder);
            button.onTouchUpInside += (sender, e) => ad.AdvertPressed();
        }
    }

    /// <summary>
    /// Creates an object with the name, parents it (null keeps it at the scene root) and returns
    /// the new component of type T.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    static tk2dTextMesh Text(string name, Transform parent, string text)
    {
        var mesh = Add<tk2dTextMesh>(name, parent);
        mesh.text = text;
        return mesh;
    }

    /// <summary>The active object with this name, if any.</summary>
    public static GameObject Find(string name)
    {
        // With duplicate names, the first active one in Host.AllGameObjects order wins.
        return Host.AllGameObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    /// <summary>A tap on the button object with this name: a tk2d item is clicked, anything else gets OnClick and OnMouseDown.</summary>
    public static bool ClickObject(string name)
    {
        var go = Find(name);
        if (go == null)
            return false;
        // A tk2dUIItem gets only SimulateClick; any other object gets both OnClick and
        // OnMouseDown, and DontRequireReceiver keeps Unity from logging an error when no script
        // handles them. True means an active object was found, not that anything responded.
        var item = go.GetComponent<tk2dUIItem>();
        if (item != null)
        {
            item.SimulateClick();
            return true;
        }
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>What the active text objects show, and how full the bars are.</summary>
    public static List<string> Texts()
    {
        var lines = new List<string>();
        // One object may add up to three lines: a text mesh only when its text is non-empty, a
        // label always, and a bar as a whole percentage, truncated, so a fillAmount of 0.374 shows
        // as "37% filled".
        foreach (var go in Host.AllGameObjects().Where(g => g.activeInHierarchy))
        {
            var mesh = go.GetComponent<tk2dTextMesh>();
            var label = go.GetComponent<UILabel>();
            var bar = go.GetComponent<UIFilledSprite>();
            if (mesh != null && mesh.text != string.Empty)
                lines.Add(go.name + ": " + mesh.text);
            if (label != null)
                lines.Add(go.name + ": " + label.text);
            if (bar != null)
                lines.Add(go.name + ": " + (int)(bar.fillAmount * 100) + "% filled");
        }
        return lines;
    }
}
