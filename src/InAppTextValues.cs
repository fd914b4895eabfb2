/*
 * Static display strings for in-app purchase prompts and results; two of them contain a {0}
 * placeholder.
 */
using UnityEngine;

/// <summary>
/// In App Purchase Text.
/// </summary>
public class InAppTextValues 
{     
    public static string InAppPurchases = "In App Purchases";
    /// <summary>
    /// {0} takes the purchased item when the string is formatted.
    /// </summary>
    public static string PurchaseOf_WasSuccessful = "Purchase Of {0} Was Successful";
    public static string PurchaseAlreadyOwnedWouldYouLikeToRestore = "Purchase Already Owned Would You Like To Restore?";
    public static string PurhcaseOf_WasUnsuccessful = "Purchase Of {0} Was Unsuccessful";
    public static string PurchaseAlreadyOwned = "Purchase Already Owned";
}
