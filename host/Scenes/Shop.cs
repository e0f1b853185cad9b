/*
 * Builds the shop scene and wires each created object into a ShopController field. A camera and
 * canvas come first, then one controller object that holds PersistanceService, ShopController and
 * MapService. Then come the labels and buttons, a horizontal row of character images, and the
 * unlock, IAP and in-app panels. Each character's image, name and sprite share one index.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ralsabex.common;
using com.ralsabex.map;
using static Build;

/// <summary>
/// Scene 3: the shop, a scrolling row of the ten characters with buy / select buttons and the
/// unlock and in-app panels.
/// </summary>
public static class ShopScene
{
    public static void Make()
    {
        Cam();
        GameObject canvas = Canvas();
        GameObject go = Obj("ShopController");
        Add<PersistanceService>(go);
        ShopController shop = Add<ShopController>(go);
        shop.shopAssetManager = Assets.Shop();
        shop.MapService = Add<MapService>(go);
        // PersistanceService was added to this same object above, so GetComponent finds it here;
        // moving that Add below this line would leave the field null.
        shop.MapService.PersistanceService = go.GetComponent<PersistanceService>();

        shop.ShopBanner = Label("ShopBanner", canvas);
        shop.nameOfChar = Tmp("CharName", canvas);
        shop.totalCoinText = Tmp("TotalCoins", canvas);
        shop.tenCoinaddtext = Tmp("FoodAdded", canvas, "+100");
        // The "+100" label starts hidden.
        shop.tenCoinaddtext.enabled = false;
        shop.center = Ui("Center", canvas).GetComponent<RectTransform>();
        shop.scrollContent = Ui("Characters", canvas).GetComponent<RectTransform>();
        // Sizing from Assets.Names keeps the images, the names and the sprite list at the same
        // length and index order.
        shop.characters = new Image[Assets.Names.Length];
        shop.names = Assets.Names;
        for (int i = 0; i < shop.characters.Length; i++)
        {
            shop.characters[i] = Img(Assets.Names[i], shop.scrollContent.gameObject);
            // Each image sits 300 units right of the previous one inside the scroll content: index
            // 0 at x 0, index 3 at x 900.
            shop.characters[i].rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            // The sprite comes from Resources at "Characters/" plus the name, appended in the same
            // order as the images.
            shop.playShopSprites.Add(Resources.Load<Sprite>("Characters/" + Assets.Names[i]));
        }
        GameObject items = Ui("ShopItems", canvas);
        // Six item texts named Item1 to Item6, in list order.
        for (int i = 0; i < 6; i++)
            shop.ShopItemsText.Add(Tmp("Item" + (i + 1), items));
        shop.purchaseBtn = Btn("PurchaseBtn", canvas).gameObject;
        shop.purchasedBtn = Btn("PurchasedBtn", canvas).gameObject;
        shop.selectedBtn = Btn("SelectedBtn", canvas).gameObject;
        shop.arrowbtn = Btn("ArrowBtn", canvas).gameObject;
        shop.IAPbtn = Btn("IAPBtn", canvas).gameObject;
        // The Share and Back buttons are created, but no field keeps them.
        Btn("ShareBtn", canvas);
        Btn("BackBtn", canvas);

        // The chained assignment keeps the panel in both the local variable and the field, so the
        // next controls become its children.
        GameObject unlock = shop.unlockPnl = Img("UnlockPanel", canvas, false).gameObject;
        shop.playerShopIcon = Img("PlayerShopIcon", unlock);
        shop.unlockText = Tmp("UnlockText", unlock, "Do you want to Unlock?");
        shop.yesBtn = Btn("YesBtn", unlock).gameObject;
        shop.noBtn = Btn("NoBtn", unlock).gameObject;
        shop.okBtn = Btn("OkBtn", unlock).gameObject;
        shop.ok2Btn = Btn("Ok2Btn", unlock).gameObject;
        shop.videoBtn = Btn("VideoBtn", unlock).gameObject;
        // Unlike the other video button, this one sits on the canvas rather than inside the unlock
        // panel.
        shop.videoBtn1 = Btn("VideoBtn1", canvas).gameObject;

        GameObject iap = shop.IAPpanel = Img("IAPPanel", canvas, false).gameObject;
        shop.IAPBuybtn = Btn("IAPBuyBtn", iap).gameObject;
        shop.IAPbackbtn = Btn("IAPBackBtn", iap).gameObject;
        GameObject inApp = shop.InAppPnl = Img("InAppPanel", canvas, false).gameObject;
        shop.CharUnlockPack = Img("CharUnlockPack", inApp).gameObject;
        // Both friend pack buttons are children of the unlock pack image.
        shop.MowglisFriendPackFreeBTN = Btn("FriendsPackFreeBtn", shop.CharUnlockPack).gameObject;
        shop.MowglisFriendPackActualCostBTN = Btn("FriendsPackBuyBtn", shop.CharUnlockPack).gameObject;
        shop.purchaseText = Tmp("PurchaseText", inApp);
        shop.NetworkErrortext = Label("NetworkError", canvas, "No internet connection").gameObject;
        // The network error label starts inactive.
        shop.NetworkErrortext.SetActive(false);
        shop.transitionImage = Img("Transition", canvas);
        shop.transitionImage.color = Color.black;
    }
}
