using UnityEngine;

internal class AVHouseAdInterface
{
    public static void OpenHouseAdUrl(string urlLink, string fromSlotId)
    {
#if UNITY_IOS
		AVHouseAdManager.Instance.StartStopAdRequest(false, string.Empty);
        if (!ParseSDK.Manager.AppID.Contains("LOCAL"))
        {
            AppBinding.AppBinding_ShowAppLinkInMarketPlaceWithReferral(urlLink + "&referrer=utm_source%3Dcom.ixnono.animalfarmrun%26utm_medium%3D" + fromSlotId);
            AppBinding.AppBinding_ReportAd(fromSlotId, "animal_farm_run", "click");
        }
		
#elif UNITY_ANDROID
		AVAndroidInterface.HouseAds.ShowAppLinkInMarketPlaceWithReferral(urlLink + "&referrer=utm_source%3Dcom.ixnono.animalfarmrun%26utm_medium%3D" + fromSlotId,
            "Animal Farm Run", fromSlotId);
#endif
    }

    public static void OpenMoreGamesPage()
    {
#if UNITY_ANDROID
		AVAndroidInterface.HouseAds.ShowMoreGamesInMarketPlace();
#endif
    }
}
