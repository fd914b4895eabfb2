/// <summary>
/// Holds the game's per-platform settings in one static class. These are app and store identifiers,
/// and ad network keys and zones, for iOS, Android, Amazon, Amazon Underground and Windows Phone,
/// plus the catalogue of in-app purchases. Callers read the fields directly, and no code here picks
/// a platform. Each purchase entry pairs store product IDs with an OnBought delegate that credits
/// SaveData and plays the purchase sound, so buying an item changes shared save state through its
/// delegate.
/// </summary>
public class AVAppConstants {
	/// <summary>
	/// Fields marked const are compiled into every caller as literal values, so changing one needs
	/// a rebuild of the code that reads it; the static fields can instead be assigned at run time.
	/// </summary>
	public const string FacebookAppID = "";
	/// <summary>
	/// Neither const nor initialized, so it is null until some code assigns it.
	/// </summary>
	public static string FacebookPageId;

	public const string appReferralName = "Animal Farm Run";
	/// <summary>
	/// A mutable static default of 64 that any code may overwrite at run time.
	/// </summary>
	public static int PreferredPicSize = 64;

	/// <summary>
	/// Starts empty and, being static, can be filled in at run time rather than at build time.
	/// </summary>
	public static string BITLY_LINK = string.Empty;

	// iOS
	public const string iOSAppId = "";
	public const string iOSAdMobKey = "";
	// Interstitial/FullScreen AdMob key for iPhone
	public const string iOSAdMobInterstitialKey = "";
	public const string iOSHouseAdLink = "";
	public const string iOSGoogleAnalyticsId = "";
	public const string iOSUnityAdsKey = "";
	public const string iOSUnityAdsRewardString = "";
	/// <summary>
	/// Static rather than const, unlike its iOS neighbours, so it can be replaced at run time.
	/// </summary>
	public static string iOSHeyZapKey = string.Empty;
	public const string iOSAdColonyAppKey = "";
	/// <summary>
	/// A public static array, so both the reference and each element can be changed by any caller;
	/// code indexing it should expect two entries.
	/// </summary>
	public static string[] iOSAdColonyZones = new string[] { string.Empty, string.Empty };

	// Android
	public const string AndroidPackageName = "com.ixnono.animalfarmrun";
	public static string AndroidGooglePlayId = string.Empty;
	public const string AndroidAdMobKey = "YOUR_ADMOB_BANNER_UNIT_ID";
	public const string AndroidInGameBannerAdMobKey = "YOUR_ADMOB_INGAME_BANNER_UNIT_ID";
	public const string AndroidThirdBannerAdMobKey = "";
	// Interstitial/FullScreen AdMob key for Android
	public const string AndroidAdMobInterstitialKey = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public const string AndroidHouseAppID = "53";
	public const string AndroidHouseAdLink = "http://ads.ixnono.com/ad/53.json/true";
	public const string AndroidGoogleAnalyticsId = "YOUR_GOOGLE_ANALYTICS_ID";
	public const string AndroidHeyZapAppKey = "YOUR_HEYZAP_APP_KEY";
	public const string AndroidUnityAdsKey = "YOUR_UNITY_ADS_GAME_ID";
	/// <summary>
	/// The three reward strings are distinct, so coin, gem and revive rewards can be told apart by
	/// value.
	/// </summary>
	public const string AndroidUnityAdsCoinRewardString = "animalfarmcoins";
	public const string AndroidUnityAdsGemRewardString = "animalfarmgems";
	public const string AndroidUnityAdsReviveRewardString = "animalfarmreso";
	public const string AndroidAdColonyAppKey = "";
	public static string[] AndroidAdColonyZones = new string[] { string.Empty, string.Empty };

	// Amazon
	public const string AmazonPackageName = "com.ixnono.animalfarmrunamazon";
	public const string AmazonAdMobKey = "";
	// Interstitial/FullScreen AdMob key for Amazon
	public const string AmazonAdMobInterstitialKey = "";
	public const string AmazonHouseAdLink = "";
	public const string AmazonGoogleAnalyticsId = "";
	public const string AmazonAdColonyAppKey = "";
	/// <summary>
	/// This array has three entries, unlike the two for iOS and Android.
	/// </summary>
	public static string[] AmazonAdColonyZones = new string[] { string.Empty, string.Empty, string.Empty };

	// Amazon Underground
	public const string AmazonUGPackageName = "com.ixnono.animalfarmrunamazonug";
	public const string AmazonUGAdMobKey = "";
	// Interstitial/FullScreen AdMob key for Amazon
	public const string AmazonUGAdMobInterstitialKey = "";
	public const string AmazonUGHouseAdLink = "";
	public const string AmazonUGGoogleAnalyticsId = "";
	public const string AmazonUGAdColonyAppKey = "";
	public static string[] AmazonUGAdColonyZones = new string[] { string.Empty, "0", "0" };

	// WP8
	public const string WP8StoreLink = "https://www.microsoft.com/store/apps/YOUR_STORE_PRODUCT_ID";
	public const string WindowsHouseAdLink = "http://torriro.com/a/ad/23";
	public const string WP8HouseAdLink = "http://torriro.com/a/ad/48.xml/true";
	public const string WP8AdUnitKey = "YOUR_WP8_AD_UNIT_ID";
	public const string WP8AdAppId = "YOUR_WP8_AD_APP_ID";
	public const string WP8AdMobInterstitialKey = "YOUR_WP8_ADMOB_INTERSTITIAL_UNIT_ID";

	// Web
	public const string WebAdLink = "http://torriro.com/a/ad/31";

	// Amazon
	public const bool CompileForAmazonAppStore = false;

	// Android IAP
	public const string AndroidIapEncodedKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	/// <summary>
	/// Every product lists the same ID for Android, iOS and Amazon, with an empty Windows Phone ID.
	/// The coin and gem packs set isConsumable, while the Resource Pack sets Managed instead and
	/// guards its own grant.
	/// </summary>
	public static AVInAppID[] InAppPurchases = new AVInAppID[] {
		new AVInAppID() {
		// Name and Display hold the same text in every entry.
		Name = "Small Coins",
		Price = "$1.29",
		AndroidID = "dogruncoins1",
		iOSID = "dogruncoins1",
		WindowsPhoneID = string.Empty,
		AmazonID = "dogruncoins1",
		Display = "Small Coins",
		isConsumable = true,
        OnBought = delegate() {
		    // Credits the pack's coins, 6000 here, so a balance of 1000 becomes 7000 before it is
		    // saved.
		    SaveData.Coins += 6000;
		    // Saving after the add persists the new total; swapping these two lines would save the
		    // old balance.
		    SaveData.SaveCoins ();
			// The purchase sound plays only after the coins are credited and saved.
			GameAudioController.PlayBuyIAP();
		}},
		new AVInAppID() {
			Name = "Pile of Coins",
			Price = "$4.99",
			AndroidID = "dogruncoins2",
			iOSID = "dogruncoins2",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogruncoins2",
			Display = "Pile of Coins",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Coins += 40000;
				SaveData.SaveCoins();
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Large Pile of Coins",
			Price = "$9.99",
			AndroidID = "dogruncoins3",
			iOSID = "dogruncoins3",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogruncoins3",
			Display = "Large Pile of Coins",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Coins += 85000;
				SaveData.SaveCoins();
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Bag of Coins",
			Price = "$17.99",
			AndroidID = "dogruncoins4",
			iOSID = "dogruncoins4",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogruncoins4",
			Display = "Bag of Coins",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Coins += 175000;
				SaveData.SaveCoins();
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Chest of Coins",
			Price = "$49.99",
			AndroidID = "dogruncoins5",
			iOSID = "dogruncoins5",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogruncoins5",
			Display = "Chest of Coins",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Coins += 495000;
				SaveData.SaveCoins();
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Pot of Gold",
			Price = "$99.99",
			AndroidID = "dogruncoins6",
			iOSID = "dogruncoins6",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogruncoins6",
			Display = "Pot of Gold",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Coins += 1100000;
				SaveData.SaveCoins();
				GameAudioController.PlayBuyIAP();
			}
		},

		new AVInAppID() {
			Name = "Small Gems",
			Price = "$4.99",
			AndroidID = "dogrungems1",
			iOSID = "dogrungems1",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogrungems1",
			Display = "Small Gems",
			isConsumable = true,
            OnBought = delegate() {
				// Gem packs only add to SaveData.Gems, 25 here, and play the purchase sound.
				SaveData.Gems += 25;
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Pile of Gems",
			Price = "$18.99",
			AndroidID = "dogrungems2",
			iOSID = "dogrungems2",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogrungems2",
			Display = "Pile of Gems",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Gems += 125;
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Bag of Gems",
			Price = "$49.99",
			AndroidID = "dogrungems3",
			iOSID = "dogrungems3",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogrungems3",
			Display = "Bag of Gems",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Gems += 350;
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Chest of Gems",
			Price = "$99.99",
			AndroidID = "dogrungems4",
			iOSID = "dogrungems4",
			WindowsPhoneID = string.Empty,
			AmazonID = "dogrungems4",
			Display = "Chest of Gems",
			isConsumable = true,
            OnBought = delegate() {
				SaveData.Gems += 750;
				GameAudioController.PlayBuyIAP();
			}
		},
		new AVInAppID() {
			Name = "Resource Pack",
			Price = "$18.99",
            AndroidID = "dogrunresourcepack",
            iOSID = "dogrunresourcepack",
            WindowsPhoneID = string.Empty,
            AmazonID = "dogrunresourcepack",
            Display = "Resource Pack",
            Managed = true,
			OnBought = delegate() {
				// The BoughtResourcePack flag makes the grant run at most once: the first call
				// sets it and credits the bundle, and any later call leaves all totals unchanged.
				if( !SaveData.BoughtResourcePack ) {
				    SaveData.BoughtResourcePack = true;
				    SaveData.Gems += 100;
				    SaveData.Coins += 100000;
				    SaveData.SuperBoost += 5;
				    SaveData.Helmet += 5;
				    GameAudioController.PlayBuyIAP();
				    // Saved last, after all credits, so the stored coin total includes this pack's
				    // 100000.
				    SaveData.SaveCoins();
				}
			}
		}
	};
}
