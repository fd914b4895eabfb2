/*
 * Serializable data for one house advert; pressing it passes its link and slot id on to open the
 * store listing.
 */
using UnityEngine;

[System.Serializable]
public class AVHouseAd : System.Object
{
    public bool HD;
    public bool active;
    public bool defaultAd;
    public int updateTime;
    public float x;
    public float y;
    public string slotId;
    public string adURL;
    public string imageURL;
    public Texture2D image;

    public AVHouseAd()
    {
    }

    public void AdvertPressed()
    {
        AVHouseAdInterface.OpenHouseAdUrl(adURL, slotId);
    }
}
