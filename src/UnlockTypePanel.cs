/*
 * Shows how a locked item can be unlocked. SetUnlockData turns the item's unlocked flag into panel
 * availability, then SetUnlockType shows one button for each unlock method found in the item's
 * unlock type key and fills in the coin and dollar prices. The static helpers test that key,
 * toggle objects and format prices for other callers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;

public class UnlockTypePanel : MonoBehaviour
{
    public GameObject unlockTypesRoot;
    public GameObject unlockTypeMaskRoot;

    public Text coinPriceText;
    public GameObject coinUnlockRoot;
    public GameObject coinUnlockMaskRoot;

    public GameObject watchUnlockRoot;
    public GameObject watchUnlockMaskRoot;

    
    public Text dollarPrice;
    public GameObject dollarUnlockRoot;
    public GameObject dollarUnlockMaskRoot;

    public GameObject giftUnlockRoot;
    public GameObject giftUnlockMaskRoot;
    public void SetUnlockData<T>(T itemData) where T : IGDEData, IGDEPropertyIsunlcok, IGDEPropertyUnLockItem
    {
        // An item that is still locked makes the panel available; an unlocked one hides the
        // choices and shows every mask.
        bool available = !itemData.isunlcok;
        SetAvailable(available);
        SetUnlockType(itemData.unLockItem);
    }
    /// <summary>
    /// The masks are always the inverse of flag; the per-method roots are left to SetUnlockType.
    /// </summary>
    public void SetAvailable(bool flag)
    {
        ToggleOject(unlockTypesRoot, flag);
        ToggleOject(unlockTypeMaskRoot, !flag);

        ToggleOject(coinUnlockMaskRoot, !flag);
        ToggleOject(watchUnlockMaskRoot, !flag);
        ToggleOject(dollarUnlockMaskRoot, !flag);
        ToggleOject(giftUnlockMaskRoot, !flag);
    }

    public void SetUnlockType(GDEUnLockItemData unLockItem)
    {
        // Methods are matched by substring, so a key containing both the Coin and WatchAd names
        // shows both buttons. A price is written only when its button shows.
        bool coinUnlock = CoinUnlockAvailable(unLockItem.unlockType);
        if (coinUnlock && coinPriceText != null)
        {
            coinPriceText.text = unLockItem.coin.ToString();
        }
        ToggleOject(coinUnlockRoot, coinUnlock);
        ToggleOject(watchUnlockRoot, WatchUnlockAvailable(unLockItem.unlockType));

        bool dollarUnlock = DollarUnlockAvailable(unLockItem.unlockType);
        if (dollarUnlock && dollarPrice != null)
        {
            dollarPrice.text = GetUsdPrice(unLockItem.usd);
        }
        ToggleOject(dollarUnlockRoot, dollarUnlock);
        ToggleOject(giftUnlockRoot, GiftUnlockAvailable(unLockItem.unlockType));
    }

    /// <summary>
    /// A null list is skipped, and the same flag is applied to each element.
    /// </summary>
    public static void ToggleOject(List<GameObject> list,bool flag)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++)
        {
            ToggleOject(list[i], flag);
        }
    }
    /// <summary>
    /// Null objects are ignored, and SetActive is called only when the state actually changes.
    /// </summary>
    public static void ToggleOject(GameObject obj, bool flag)
    {
        if (obj != null)
        {
            if (obj.activeSelf != flag)
            {
                obj.SetActive(flag);
            }
        }
    }

    public static bool CoinUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Coin.ToString());
    }

    public static bool WatchUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.WatchAd.ToString());
    }

    public static bool DollarUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Dollar.ToString());
    }

    public static bool GiftUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Gift.ToString());
    }

    /// <summary>
    /// Unlike the Contains checks, the Only variants need the key to equal exactly one method name,
    /// so a combined key returns false.
    /// </summary>
    public static bool OnlyCoinUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Coin.ToString();
    }

    public static bool OnlyWatchUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.WatchAd.ToString();
    }

    public static bool OnlyDollarUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Dollar.ToString();
    }

    public static bool OnlyGiftUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Gift.ToString();
    }

    public static string GetIconPath<T>(T item) where T:IGDEPropertyIcon,IGDEPropertyUnLockItem
    {
        // A null or empty icon falls back to the unlock item's first purchase icon.
        if (string.IsNullOrEmpty(item.icon))
        {
            return item.unLockItem.firstPurchaseIcon;
        }
        return item.icon;
    }

    public static string GetUsdPrice(string usd)
    {
        // "0.99" becomes "$0.99", while "$1.99" is returned as is.
        if (!usd.StartsWith("$"))
        {
            usd = "$" + usd;
        }
        return usd;
    }
}
