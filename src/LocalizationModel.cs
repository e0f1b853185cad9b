/*
 * Holds one language's interface strings: menu labels, shop and daily-reward texts, end-of-run
 * stat labels, button captions and tutorial lines. The constructor copies each of its twenty-five
 * arguments into the matching public field without checks, so a null argument leaves that field
 * null.
 */
using System.Collections.Generic;

public class LocalizationModel
{
    public string Unlock;
    public string MainMenuPlay;
    public string MainMenuShop;
    public string RequiredCurrency;
    public string UnlockedText;
    public string LockedText;
    public string RevivePromptText;
    public string DailyBonusBannerText;
    public string DailyRewardTitle;
    public string Day;
    public string DailyRewardClaimedTimesText;
    public string CollectBonusText;
    public string ShopBannerText;
    /// <summary>
    /// The list is stored by reference, not copied, so later changes the caller makes to it show
    /// through this field.
    /// </summary>
    public List<string> ShopItemsText;
    public string DistanceSurvivedText;
    public string FoodCollectedText;
    public string ObstaclesAvoidedText;
    public string TotalScore;
    public string ShopBTNText;
    public string HomeBTNText;
    public string RetryBTNText;
    public string YouWonText;
    public string CurrencyText;
    public string WatchVideo;
    /// <summary>
    /// Shares the caller's list the same way ShopItemsText does.
    /// </summary>
    public List<string> TutorialData;

    /// <summary>
    /// Twenty-three of the arguments are strings and all are positional, so two swapped arguments
    /// still compile. Keep every call site in the field order.
    /// </summary>
    public LocalizationModel(string unlock, string mainMenuPlay, string mainMenuShop, string requiredCurrency, string unlockedText, string lockedText, string revivePromptText, string dailyBonusBannerText, string dailyRewardTitle, string day, string dailyRewardClaimedTimesText, string collectBonusText, string shopBannerText, List<string> shopItemsText, string distanceSurvivedText, string foodCollectedText, string obstaclesAvoidedText, string totalScore, string shopBTNText, string homeBTNText, string retryBTNText,string youWonText, string currencyText, string watchVideo, List<string> tutorialData)
    {
        Unlock = unlock;
        MainMenuPlay = mainMenuPlay;
        MainMenuShop = mainMenuShop;
        RequiredCurrency = requiredCurrency;
        UnlockedText = unlockedText;
        LockedText = lockedText;
        RevivePromptText = revivePromptText;
        DailyBonusBannerText = dailyBonusBannerText;
        DailyRewardTitle = dailyRewardTitle;
        Day = day;
        DailyRewardClaimedTimesText = dailyRewardClaimedTimesText;
        CollectBonusText = collectBonusText;
        ShopBannerText = shopBannerText;
        ShopItemsText = shopItemsText;
        DistanceSurvivedText = distanceSurvivedText;
        FoodCollectedText = foodCollectedText;
        ObstaclesAvoidedText = obstaclesAvoidedText;
        TotalScore = totalScore;
        ShopBTNText = shopBTNText;
        HomeBTNText = homeBTNText; 
        RetryBTNText = retryBTNText;
        YouWonText = youWonText;
        CurrencyText = currencyText;
        WatchVideo = watchVideo;
        TutorialData = tutorialData;
    }

}
