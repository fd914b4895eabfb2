using UnityEngine;

/// <summary>
/// The player's goods, kept in PlayerPrefs: each change is stored at once, and the saves write the
/// store out.
/// </summary>
public static class SaveData
{
    public static int Gems
    {
        get { return PlayerPrefs.GetInt("Gems"); }
        set { PlayerPrefs.SetInt("Gems", value); }
    }

    public static int Coins
    {
        get { return PlayerPrefs.GetInt("Coins"); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public static int SuperBoost
    {
        get { return PlayerPrefs.GetInt("SuperBoost"); }
        set { PlayerPrefs.SetInt("SuperBoost", value); }
    }

    public static int Helmet
    {
        get { return PlayerPrefs.GetInt("Helmet"); }
        set { PlayerPrefs.SetInt("Helmet", value); }
    }

    public static bool BoughtResourcePack
    {
        get { return PlayerPrefs.GetInt("BoughtResourcePack") == 1; }
        set { PlayerPrefs.SetInt("BoughtResourcePack", value ? 1 : 0); }
    }

    public static void SaveAll()
    {
        PlayerPrefs.Save();
    }

    public static void SaveCoins()
    {
        PlayerPrefs.Save();
    }
}
