/*
 * Covers three weapon shops: the gun selection scene opened from the menu, and two shop scripts
 * wired into scene 0 with named objects. Each opening helper writes the saved level, cash and
 * unlock values before Start, so every case begins from known numbers. Reopening within one test
 * keeps whatever the first visit saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class ShopTests : GameTest
{
    void OpenShop(int level, int cash)
    {
        // Once 1 skips first-run seeding, so the values below are not overwritten.
        Save("Once", 1);
        Save("Level", level);
        Save("CurrentLevel", level);
        Save("Unlocked", 1);
        Save("Score", cash);
        Start();
        Do("Menu weponSelection");
    }

    [Fact]
    public void WeaponShopShowsCashAndBuysOrOpensPopups()
    {
        OpenShop(3, 150);
        Assert.Equal("150", Text("Cash"));
        Assert.Equal("3", Text("LevelNumber"));
        // At Unlocked 1 only the first gun is owned, so it alone shows a tick.
        Assert.True(Shown("Tick1"));
        Assert.False(Shown("Lock1"));
        Assert.False(Shown("Tick2"));

        // The third gun needs 200 and only 150 is held, so the less-cash popup shows that price.
        Do("MainCamera buyWeapon buy3");
        Assert.True(Shown("LessCashPopUp"));
        Assert.Equal("200", Text("CashNeeded"));
        Do("MainCamera ok");
        Assert.False(Shown("LessCashPopUp"));

        // The second gun costs 100: 150 - 100 leaves 50. CurrentGUN becomes its index 1 and
        // Unlocked rises to 2.
        Do("MainCamera buyWeapon buy2");
        Assert.Equal(50, Saved("Score"));
        Assert.Equal("50", Text("Cash"));
        Assert.Equal(1, Saved("CurrentGUN"));
        Assert.Equal(2, Saved("Unlocked"));
        Assert.True(Shown("Tick2"));
        Assert.False(Shown("buy2"));

        // Five seconds gives the camera time to slide to the next slot at x = -10, and later back
        // to 0.
        Do("MainCamera nextWeponClick", "wait 5");
        Assert.Equal(-10, GameObject.Find("MainCamera").transform.position.x, 1);
        Do("MainCamera PrevClick", "wait 5");
        Assert.Equal(0, GameObject.Find("MainCamera").transform.position.x, 1);

        Do("MainCamera plus");
        Assert.True(Shown("MoreCashPopUp"));
        Do("MainCamera skip");
        Assert.False(Shown("MoreCashPopUp"));
        // The video adds 500 cash: 50 + 500 = 550.
        Do("MainCamera plus", "MainCamera watchVideo");
        Assert.Equal(550, Saved("Score"));
        Assert.False(Shown("MoreCashPopUp"));
    }

    [Fact]
    public void WeaponShopGatesEachGunByLevelAndByPrice()
    {
        // At level 11 the fifth gun is refused even with 1000 cash: the label shows 400 and the
        // score is untouched. At level 12 with 399, one short, the popup appears instead.
        OpenShop(11, 1000);
        Do("MainCamera buyWeapon buy5");
        Assert.Equal("400", Text("CashNeeded"));
        Assert.Equal(1000, Saved("Score"));

        OpenShop(12, 399);
        Do("MainCamera buyWeapon buy5");
        Assert.True(Shown("LessCashPopUp"));
        Do("MainCamera ok", "MainCamera buyWeapon buy4");
        Assert.False(Shown("LessCashPopUp"));
        // The fourth gun costs 300: 399 - 300 = 99, and CurrentGUN becomes index 3.
        Assert.Equal(99, Saved("Score"));
        Assert.Equal(3, Saved("CurrentGUN"));
        Assert.True(Shown("Tick4"));
    }

    static void PlaceGunsSelection()
    {
        var shop = Add<GunsSelection>("Shop");
        shop.prices = new[] { 100, 200, 300, 400 };
        shop.locks = Blanks("ShopLock", 5, true);
        shop.buyBtn = Blanks("Shop_buy", 5, true);
        shop.tick = Blanks("ShopTick", 5, false);
        shop.lessCashPopUp = Blank("ShopPopUp", false);
        shop.cashText = Add<Text>("ShopCash");
        shop.MaxCash = Add<Text>("ShopCashNeeded");
        shop.TargetPositions = new[] { new Vector3(0, 0, 0), new Vector3(-10, 0, 0) };
        shop.scroller = Blank("ShopScroller");
    }

    [Fact]
    public void OtherShopOwnsTheFirstGunAndKeepsGunsBoughtAcrossVisits()
    {
        Save("Once", 1);
        Save("Level", 3);
        Save("Score", 250);
        // A local function, so the shop can be opened twice in one test. The saved values are
        // written once, before both visits.
        void OpenOtherShop() => Start(scene =>
        {
            if (scene == 0)
            {
                PlaceGunsSelection();
            }
        });
        OpenOtherShop();
        Assert.Equal(1, Saved("Unlocked"));
        Assert.True(Shown("ShopTick1"));
        Assert.False(Shown("ShopTick2"));
        Assert.Equal("250", Text("ShopCash"));

        // With 250 held, the third gun shows 300 needed. The second gun then costs 100, leaving
        // 150.
        Do("Shop buyWeapon Shop_buy3");
        Assert.True(Shown("ShopPopUp"));
        Assert.Equal("300", Text("ShopCashNeeded"));
        Do("Shop ok", "Shop buyWeapon Shop_buy2");
        Assert.False(Shown("ShopPopUp"));
        Assert.Equal(150, Saved("Score"));
        Assert.Equal("150", Text("ShopCash"));
        Assert.Equal(1, Saved("CurrentGUN"));
        Assert.Equal(2, Saved("Unlocked"));
        Assert.True(Shown("ShopTick2"));

        Do("Shop nextWeponClick", "wait 5");
        Assert.Equal(-10, GameObject.Find("Shop").transform.position.x, 1);

        OpenOtherShop();
        Assert.Equal(2, Saved("Unlocked"));
        Assert.True(Shown("ShopTick2"));
    }

    /// <summary>
    /// Wires gunselectionScript with four guns and three camera slots, so next and previous clicks
    /// can reach both ends.
    /// </summary>
    static gunselectionScript PlaceGunSelectionScript()
    {
        var shop = Add<gunselectionScript>("GunShop");
        shop.locks = Blanks("GunLock", 4, true);
        shop.unlockImages = Blanks("GunImage", 4, false);
        shop.playBtn = Enumerable.Range(1, 4).Select(i => Add<Button>("GunPlay" + i, false)).ToArray();
        shop.TargetPositions = new[] { new Vector3(0, 0, 0), new Vector3(-10, 0, 0), new Vector3(-20, 0, 0) };
        shop.coinsText = Add<Text>("Coins");
        shop.buyTextForCoins = Add<Text>("BuyText");
        shop.levelText = Add<Text>("GunShopLevel");
        shop.maxCoinstext = Add<Text>("CoinsNeeded");
        shop.nextWepon = Add<Button>("NextGun").gameObject;
        shop.PrevWepon = Add<Button>("PrevGun").gameObject;
        shop.ByGunPenal = Blank("BuyGunPanel", false);
        shop.mainCemra = Blank("ShopCamera");
        shop.scroller = Blank("GunScroller");
        return shop;
    }

    void OpenGunShop(int level, int coins)
    {
        Save("Once", 1);
        Save("Level", level);
        Save("Score", coins);
        Start(scene =>
        {
            if (scene == 0)
            {
                PlaceGunSelectionScript();
            }
        });
    }

    [Fact]
    public void GunShopUnlocksAGunFromItsLevelOnOncePerVisitElseShowsBuyPanel()
    {
        OpenGunShop(5, 300);
        Assert.Equal("300", Text("Coins"));

        // The first unlock in a visit costs 80: 300 - 80 = 220. It hides the lock and shows the
        // gun's image and play button.
        Do("GunShop UnlockGun 1");
        Assert.Equal(220, Saved("Score"));
        Assert.Equal(1, Saved("CurrentGUN"));
        Assert.False(Shown("GunLock1"));
        Assert.True(Shown("GunImage1"));
        Assert.True(Shown("GunPlay1"));
        Assert.Equal("220", Text("Coins"));
        // A second unlock in the same visit does nothing: no panel and no charge.
        Do("GunShop UnlockGun 2");
        Assert.False(Shown("BuyGunPanel"));
        Assert.Equal(220, Saved("Score"));

        OpenGunShop(5, 300);
        // On a new visit, the second gun opens the buy panel showing 160 needed and takes no
        // coins.
        Do("GunShop UnlockGun 2");
        Assert.True(Shown("BuyGunPanel"));
        Assert.Equal("160", Text("CoinsNeeded"));
        Assert.Equal(300, Saved("Score"));
        Do("GunShop buyPenalOff");
        Assert.False(Shown("BuyGunPanel"));
    }

    [Fact]
    public void GunShopNextAndPrevButtonsFollowTheSlot()
    {
        OpenGunShop(1, 0);
        bool Next() => Script<Button>("NextGun").interactable;
        bool Prev() => Script<Button>("PrevGun").interactable;
        Assert.False(Prev());

        // Prev turns on once the first slot is left, and Next turns off after the third click.
        // Three prev clicks turn Prev off again, and the camera settles back at x = 0.
        Do("GunShop nextWeponClick");
        Assert.True(Prev());
        Do("GunShop nextWeponClick", "GunShop nextWeponClick");
        Assert.False(Next());
        Do("GunShop PrevClick");
        Assert.True(Next());
        Do("GunShop PrevClick", "GunShop PrevClick");
        Assert.False(Prev());
        Do("wait 5");
        Assert.Equal(0, GameObject.Find("GunShop").transform.position.x, 1);
    }
}
