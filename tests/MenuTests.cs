/*
 * Drives the Main menu scene through text commands from the Play base and checks both what the
 * player sees and what ends up in PlayerPrefs. The tests cover the shown gun card and button
 * sprites, the prices of guns, secondaries and crosses, how popups and tabs switch, and that
 * in-app purchases stay unpaid. Each test starts from empty prefs, so cash or a selected gun that
 * the scene should read at load is set through PrefsManager before "load Main". Commands run in
 * order, and asserts between them check the states in between.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstVisitShowsTheSavedGun()
    {
        // Loading with empty prefs makes the scene write defaults: one cross and an UnlockAll key,
        // with only gun 0's card shown and playable.
        Do("load Main");
        Assert.Equal(1, PlayerPrefs.GetInt("Cross"));
        Assert.True(PlayerPrefs.HasKey("UnlockAll"));
        Assert.Equal(new[] { true, false, false, false, false }, new[] { On("Card0"), On("Card1"), On("Card2"), On("Card3"), On("Card4") });
        Assert.Equal("Selected", Sprite("GunButton0"));
        Assert.Equal("NotSelected", Sprite("GunButton1"));
        Assert.True(On("Card0Play"));
        Assert.False(On("Card0Buy"));
        Assert.Equal("1", Text("CrossCount"));
        Assert.Equal("0", Text("TotalCash"));
    }

    [Fact]
    public void CarouselTurnsToALockedSavedGunAndKeepsItsTilt()
    {
        // Set before loading so the scene starts on gun 3, which is still locked, with 250 cash,
        // below the 1000 price its card shows.
        PrefsManager.setSelectedGun(3);
        PrefsManager.setTotalCash(250);
        Do("load Main");
        Assert.True(On("Card3Buy") && On("Card3Lock") && !On("Card3Play"));
        Assert.Equal("1000", Text("Card3PriceText"));
        Assert.False(Get<CanvasGroup>("GunButtons").interactable);
        // The gun buttons stay non-interactable while the carousel turns. After three seconds it
        // rests at a yaw of 180 for card 3, keeps its fixed tilt of 10 on x and 5 on z, and shows
        // the lock.
        Do("wait 3");
        var angles = Go("GunCarousel").transform.eulerAngles;
        Assert.Equal(180f, angles.y, 0.5f);
        Assert.Equal(10f, angles.x, 0.01f);
        Assert.Equal(5f, angles.z, 0.01f);
        Assert.True(On("CarouselLock"));
        Assert.True(Get<CanvasGroup>("GunButtons").interactable);
        Assert.Equal("250", Text("TotalCash"));
    }

    [Fact]
    public void PickAGun()
    {
        // Picking gun 3 swaps the card and big image and the button sprites, saves 3 as the
        // selected gun, and points WeaponSelection's selectedWeapon at card 3's WeaponStatus.
        Do("load Main", "click Menu OnClickGunButton 3");
        Assert.True(On("Card3") && On("BigImage3"));
        Assert.False(On("Card0") || On("BigImage0"));
        Assert.Equal("Selected", Sprite("GunButton3"));
        Assert.Equal("NotSelected", Sprite("GunButton0"));
        Assert.Equal(3, PrefsManager.getSelectedGun());
        Assert.Same(Get<WeaponStatus>("Card3"), WeaponSelection.instance.selectedWeapon);
    }

    [Fact]
    public void BuyAGunWithEnoughCash()
    {
        PrefsManager.setTotalCash(800);
        // With 800 cash, buying gun 1 opens a confirm popup and makes the whole canvas
        // non-interactable; "No" closes the popup without unlocking the gun.
        Do("load Main", "click Menu OnClickGunButton 1", "click Menu OnClickBuy true");
        Assert.True(On("BuyPopup"));
        Assert.False(Get<CanvasGroup>("Canvas").interactable);
        Do("click Menu OnClickNo true");
        Assert.False(On("BuyPopup"));
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getGunStatus(1));
        // Confirming charges 500, so 800 becomes 300. Gun 1 becomes unLocked, Play replaces Buy,
        // and the canvas takes input again.
        Do("click Menu OnClickBuy true", "click Menu OnClickYes true");
        Assert.Equal(300, PrefsManager.getTotalCash());
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getGunStatus(1));
        Assert.True(On("Card1Play"));
        Assert.False(On("Card1Buy") || On("BuyPopup"));
        Assert.True(Get<CanvasGroup>("Canvas").interactable);
    }

    [Fact]
    public void TooLittleCash()
    {
        // With zero cash, the primary buy goes straight to the store panel, while the secondary
        // buy (false) shows the NotEnoughCash popup instead.
        Do("load Main", "click Menu OnClickGunButton 1", "click Menu OnClickBuy true");
        Assert.True(On("StorePanel"));
        Assert.False(On("WeaponPanel") || On("BuyPopup"));
        Do("click Menu OpenWeaponSelection", "click Menu OnClickBuy false");
        Assert.True(On("NotEnoughCash"));
        Do("click Menu OnClickNotEnoughCashOK");
        Assert.False(On("NotEnoughCash"));
        Assert.True(Get<CanvasGroup>("Canvas").interactable);
        // Buying a cross with zero cash also shows NotEnoughCash; that popup's store button closes
        // it and the weapon panel and opens the store.
        Do("click Menu BuyCross true");
        Assert.True(On("NotEnoughCash"));
        Do("click Menu OnClickNotEnoughStore");
        Assert.False(On("NotEnoughCash") || On("WeaponPanel"));
        Assert.True(On("StorePanel"));
    }

    [Fact]
    public void SecondaryAndCrossPopupsWithEnoughCash()
    {
        // 300 is exactly one secondary's price, so confirming leaves 0 cash and unlocks secondary
        // 0.
        PrefsManager.setTotalCash(300);
        Do("load Main", "click Menu OnClickBuy false");
        Assert.True(On("SecondaryBuyPopup"));
        Do("click Menu OnClickYes false");
        Assert.Equal(0, PrefsManager.getTotalCash());
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getSecondaryStatus(0));
        Assert.False(On("Secondary0Buy") || On("SecondaryBuyPopup"));
        Do("click Menu BuyCross true");
        Assert.True(On("BuyPopup"));
    }

    [Fact]
    public void BuyCrossesUpToEight()
    {
        PrefsManager.setTotalCash(750);
        // With gun 2 selected, the buy click takes 100 per cross with no popup: 750 becomes 650
        // and the count goes from 1 to 2. Six more clicks cost 600 and leave 50 cash and 8
        // crosses.
        Do("load Main", "click Menu OnClickGunButton 2", "click Menu OnClickBuy true");
        Assert.Equal(650, PrefsManager.getTotalCash());
        Assert.Equal(2, PlayerPrefs.GetInt("Cross"));
        Assert.Equal("2", Text("CrossCount"));
        for (int i = 0; i < 6; i++) Do("click Menu OnClickBuy true");
        Assert.Equal(8, PlayerPrefs.GetInt("Cross"));
        Assert.Equal(50, PrefsManager.getTotalCash());
        Assert.False(On("Warning"));
        // At eight crosses, a ninth click charges nothing and shows the warning, which is hidden
        // again after 1.3 seconds.
        Do("click Menu OnClickBuy true");
        Assert.Equal(8, PlayerPrefs.GetInt("Cross"));
        Assert.True(On("Warning"));
        Assert.Equal("You Can't Carry Anymore Cross", Text("Warning"));
        Do("wait 1.3");
        Assert.False(On("Warning"));
        // With the count dropped to 3 and only 50 cash left, the click opens the store and the
        // count stays at 3.
        PlayerPrefs.SetInt("Cross", 3);
        Do("click Menu OnClickBuy true");
        Assert.True(On("StorePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Cross"));
    }

    [Fact]
    public void GunCategory()
    {
        // The Secondary category hides the primary gun panel and carousel. The Primary label's
        // green channel is 1 when that category is off and 0.8 when it is chosen.
        Do("load Main", "click Menu onClickGunsCatoguryButton Secondary");
        Assert.False(On("GunPanel") || On("GunCarousel"));
        Assert.Equal(1f, Get<UnityEngine.UI.Text>("PrimaryCategory").color.g);
        Do("click Menu onClickGunsCatoguryButton Primary");
        Assert.True(On("GunPanel") && On("GunCarousel"));
        Assert.Equal(0.8f, Get<UnityEngine.UI.Text>("PrimaryCategory").color.g);
    }

    [Fact]
    public void MenuTabs()
    {
        // Calling OpenShop a second time keeps the store open. The weapon panel's CanvasGroup
        // alpha goes to 0 with the store and back to 1 with weapon selection.
        Do("load Main", "click Menu OpenShop");
        Assert.True(On("StorePanel"));
        Assert.False(On("WeaponPanel"));
        Assert.Equal(0f, Get<CanvasGroup>("WeaponPanel").alpha);
        Assert.Equal("TabSelected", Sprite("StoreTab"));
        Assert.Equal("Tab", Sprite("WeaponTab"));
        Do("click Menu OpenShop", "click Menu OpenWeaponSelection");
        Assert.True(On("WeaponPanel"));
        Assert.False(On("StorePanel"));
        Assert.Equal(1f, Get<CanvasGroup>("WeaponPanel").alpha);
        Assert.Equal("TabSelected", Sprite("WeaponTab"));
        Assert.Equal("Tab", Sprite("StoreTab"));
    }

    [Fact]
    public void UnlockAllIsUnpaid()
    {
        // The unlock-all path writes "unpaid" lines to the error stream that Play captures in Log,
        // and leaves UnlockAll at 0 and gun 1 at status 0.
        Do("load Main", "click Menu UnLockAll");
        Assert.True(On("UnlockPanel"));
        Do("click Menu UnLockAllNo");
        Assert.False(On("UnlockPanel"));
        Do("click Menu UnLockAll", "click Menu UnLockAllYes unlock_all", "click Menu UnlockAll");
        Assert.False(On("UnlockPanel"));
        Assert.Contains("PurchaseCall(unlock_all): unpaid", Log.ToString());
        Assert.Contains("InappPurchase(): unpaid", Log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));
        Assert.Equal(0, PrefsManager.getGunStatus(1));
    }

    [Fact]
    public void StoreItems()
    {
        // The short wait lets the store panel show its first item and selected thumb before the
        // checks.
        Do("load Main", "click Menu OpenShop", "wait 0.1");
        Assert.True(On("StoreItem0"));
        Assert.Equal("ThumbSelected", Sprite("Thumb0"));
        // shopObje 2 shows only item 2 and moves the selected thumb sprite to it; buying the coin
        // pack is logged as unpaid and adds no cash.
        Do("click StorePanel shopObje 2");
        Assert.True(On("StoreItem2"));
        Assert.False(On("StoreItem0") || On("StoreItem1"));
        Assert.Equal("ThumbSelected", Sprite("Thumb2"));
        Assert.Equal("ThumbNormal", Sprite("Thumb0"));
        Do("click StorePanel Buy coins_1000");
        Assert.Contains("PurchaseCall(coins_1000): unpaid", Log.ToString());
        Assert.Equal(0, PrefsManager.getTotalCash());
    }

    [Fact]
    public void ClickSoundOnlyWhenSoundsAreOn()
    {
        // Fresh prefs have no Sounds key, so the click plays nothing. Loading a one-line prefs
        // file that sets Sounds to the string True makes the next click play the Click clip.
        Do("load Main", "click Menu sounds");
        Assert.Null(Get<AudioSource>("Menu").playedOnce);
        string save = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(save, "Sounds string True\n");
        PlayerPrefs.Load(save);
        System.IO.File.Delete(save);
        Do("click Menu sounds");
        Assert.Equal("Click", Get<AudioSource>("Menu").playedOnce.name);
    }

    [Fact]
    public void PrefsManager_KeepsCashAndEachStatusApart()
    {
        // setTotalCash adds to the total rather than replacing it, so 500 and then -200 give 300.
        // Gun 0 starts unlocked, and statuses are kept per index with guns apart from secondaries,
        // so unlocking gun 3 leaves gun 2 and secondary 3 unchanged.
        PrefsManager.setTotalCash(500);
        PrefsManager.setTotalCash(-200);
        Assert.Equal(300, PrefsManager.getTotalCash());
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getGunStatus(0));
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getGunStatus(1));
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getSecondaryStatus(0));
        PrefsManager.setGunStatus(3, PrefsManager.unLocked);
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getGunStatus(3));
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getGunStatus(2));
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getSecondaryStatus(3));
    }
}
