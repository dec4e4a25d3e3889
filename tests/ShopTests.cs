/*
 * Drives the IntegratedPeripherals shop alert through the GameTest harness: opening it, pressing
 * item entries, the Buy dialog, closing, the volume sliders and the tutorial purchase. Coins are
 * kept in the cached profile and ownership in the activated column of publicmaterials. Tests
 * therefore set coins, act on the UI, and then check both, often through Restart to prove a change
 * was saved and not only cached. A purchase destroys and rebuilds the shop, so references are
 * fetched again after that step.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Waiting 0.5 s after ShowOnlyAlert lets the alert finish opening before the component is
    /// looked up. FindObjectOfType gives null if no shop is open.
    /// </summary>
    static IntegratedPeripherals OpenShop()
    {
        define._maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);
        Engine.RunFor(0.5f);
        return Object.FindObjectOfType<IntegratedPeripherals>();
    }

    /// <summary>
    /// Reads the cache on every access, so after Restart it returns the new run's profile.
    /// </summary>
    static SaveDataPlayer Profile => define._playerCache._playerData;

    static string Owned(int id) => Rows("SELECT activated FROM publicmaterials WHERE id=$1", id)[0][0];

    /// <summary>
    /// Pos[kind] holds one kind's entries, and its parent carries that kind's pager. Kinds 0, 1 and
    /// 2 are used below.
    /// </summary>
    static FScrollPage.FScrollPage Pager(IntegratedPeripherals shop, int kind) => shop.Pos[kind].transform.parent.GetComponent<FScrollPage.FScrollPage>();

    SaveDataPlayer Restart()
    {
        Relaunch();
        StartMain();
        return Profile;
    }

    /// Items by kind, owned ones not buyable; buying takes coins, marks owned, equips, saves and reopens.
    [Fact]
    public void PurchaseTakesCoinsMarksOwnedEquipsAndReopens()
    {
        StartMain();
        Profile.Checkgold = 150;
        IntegratedPeripherals shop = OpenShop();
        Assert.Equal("150", shop.Checkgold.text);
        // Kind 2 lists the person entries by name.
        Assert.Equal(new[] { "人 Person 1", "人 Person 2" }, Enumerable.Range(0, 2).Select(i => shop.Pos[2].transform.GetChild(i).Find("name").GetComponent<Text>().text));
        GameObject owned = shop.Pos[0].transform.GetChild(0).gameObject, hand2 = shop.Pos[0].transform.GetChild(1).gameObject;
        // The first hand entry is already owned, so its button is off and its Image1 marker is
        // hidden. The second entry is buyable.
        Assert.False(owned.GetComponent<Button>().enabled || owned.transform.Find("Image1").gameObject.activeSelf);
        Assert.True(hand2.GetComponent<Button>().enabled && hand2.transform.Find("Image1").gameObject.activeSelf);
        // The pager is moved to item 1 before the press, so the selected item matches the pressed
        // entry.
        Pager(shop, 0).MoveToItemID(1);
        Press(hand2.transform);
        Engine.RunFor(0.5f);
        Buy buy = Object.FindObjectOfType<Buy>();
        Assert.Equal("100$", buy.TextDataS[1].text);
        // With 150 coins and a price of 100, the buy button is enabled.
        Assert.True(buy.shut.enabled);
        buy.shut.onClick.Invoke();
        Engine.Step();
        // Buying destroys both the Buy dialog and the shop, and a new shop is opened in their
        // place.
        Assert.True(buy == null && shop == null);
        shop = Object.FindObjectOfType<IntegratedPeripherals>();
        Assert.False(shop.Pos[0].transform.GetChild(1).GetComponent<Button>().enabled);
        Assert.Equal("2", Owned(2));
        // After the restart the purse holds 150 - 100 = 50, so both the charge and the save
        // happened.
        Assert.Equal(50, Restart().Checkgold);
        // The bought hand is equipped as HandDataNumber "1".
        Assert.Equal("1", Profile.HandDataNumber);
        Assert.Empty(Engine.Exceptions);
    }

    /// Without the coins the buy button is dimmed and off; the coin label follows the purse.
    [Fact]
    public void BuyIsDimmedWhenCoinsFallShort()
    {
        StartMain();
        // 99 coins is less than this item's price.
        Profile.Checkgold = 99;
        IntegratedPeripherals shop = OpenShop();
        Press(shop.Pos[1].transform.GetChild(1));
        Engine.Step();
        Buy buy = Object.FindObjectOfType<Buy>();
        Assert.False(buy.shut.enabled);
        // When the coins fall short, the button is dimmed to half grey as well as disabled.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), buy.shut.GetComponent<Image>().color);
        // shut1 closes the dialog without buying.
        buy.shut1.onClick.Invoke();
        Engine.Step();
        Assert.True(buy == null);
        // The coin label refreshes within 1.1 s while the shop stays open, so it follows changes
        // made outside the shop.
        Profile.Checkgold = 120;
        Engine.RunFor(1.1f);
        Assert.Equal("120", shop.Checkgold.text);
        Assert.Equal("0", Owned(4));
        Assert.Empty(Engine.Exceptions);
    }

    /// The pagers open on the saved skins; closing saves a kind's selection only when it is owned.
    [Fact]
    public void ClosingSavesOnlyOwnedSelections()
    {
        StartMain();
        // Item 4 is marked owned in the table and meat selection "1" is saved, before the shop is
        // opened.
        Change("UPDATE publicmaterials SET activated=$1 WHERE id=$2", 2, 4);
        Profile.MeatDataNumber = "1";
        define._playerCore.saveProfile();
        // The static selections are cleared so the shop fills them from the saved profile when it
        // opens: hand "0", meat "1".
        IntegratedPeripherals.HandDataNumberFake = IntegratedPeripherals.MeatDataNumberFake = null;
        IntegratedPeripherals shop = OpenShop();
        Assert.Equal("0", IntegratedPeripherals.HandDataNumberFake);
        Assert.Equal("1", IntegratedPeripherals.MeatDataNumberFake);
        // The hand pager moves to item 1, which is not owned, and the meat pager moves to item 0.
        Pager(shop, 0).MoveToItemID(1);
        Pager(shop, 1).MoveToItemID(0);
        Engine.RunFor(0.5f);
        shop.GoBack.onClick.Invoke();
        Engine.Step();
        Assert.True(shop == null);
        // After closing and restarting, the hand selection stays "0" because item 1 is not owned,
        // while the meat selection becomes "0".
        Assert.Equal("0", Restart().HandDataNumber);
        Assert.Equal("0", Profile.MeatDataNumber);
        Assert.Empty(Engine.Exceptions);
    }

    /// Each slider is a switch muting its mixer, saved, and ignores changes for 0.36 s.
    [Fact]
    public void SlidersMuteAndUnmuteAndSave()
    {
        GameManager gm = StartMain();
        IntegratedPeripherals shop = OpenShop();
        // A value of 0 mutes: the music mixer's VolumeMaster drops to -100 and the slider's
        // GameObject child is hidden.
        shop.Music.value = 0;
        Assert.False(shop.Music.transform.Find("GameObject").gameObject.activeSelf);
        gm.BGMMusic.GetFloat("VolumeMaster", out float music);
        Assert.Equal(-100, music);
        // Within the 0.36 s lockout, setting 1 is ignored and isMusic stays false.
        shop.Music.value = 1;
        Assert.False(Profile.isMusic);
        Engine.RunFor(0.4f);
        // After the lockout, 0.9 counts as on: the volume returns to 0 and the child shows again.
        shop.Music.value = 0.9f;
        gm.BGMMusic.GetFloat("VolumeMaster", out music);
        Assert.Equal(0, music);
        Assert.True(shop.Music.transform.Find("GameObject").gameObject.activeSelf);
        // From its starting state, 0.5 on the sound slider switches it off and snaps the value to
        // 0.
        shop.SoundEffect.value = 0.5f;
        gm.BGMMixer.GetFloat("VolumeMaster", out float sound);
        Assert.Equal(-100, sound);
        Assert.Equal(0, shop.SoundEffect.value);
        // After the restart, music is on and sound effects are off, so each switch saved its own
        // flag.
        Assert.True(Restart().isMusic);
        Assert.False(Profile.isSoundEffect);
        Assert.Empty(Engine.Exceptions);
    }

    /// The tutorial purchase advances the step, spends the purse, owns item 2, reopens the shop and unlocks entry 0.
    [Fact]
    public void TutorialPurchaseGivesItemAndUnlocksEntry()
    {
        GameManager gm = StartMain();
        // Step 13 with 70 coins makes the tutorial overlay appear over the shop.
        Profile.GuidanceID = "13";
        Profile.Checkgold = 70;
        gm.GM.GuidanceWay("13");
        IntegratedPeripherals shop = OpenShop();
        suoding.Integrated tutorial = Object.FindObjectOfType<suoding.Integrated>();
        Assert.Equal("BUY", tutorial.Buytest.text);
        tutorial.Buy.onClick.Invoke();
        Engine.Step();
        // The tutorial purchase hides the overlay and destroys the shop, and the rebuilt shop
        // shows the hand item as owned.
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(shop == null);
        Assert.False(Object.FindObjectOfType<IntegratedPeripherals>().Pos[0].transform.GetChild(1).GetComponent<Button>().enabled);
        Assert.Equal("Collectible 0", Object.FindObjectOfType<rebounding>().text.text);
        Assert.Equal("2", Owned(2));
        SaveDataPlayer saved = Restart();
        Assert.Equal("14", saved.GuidanceID);
        Assert.True(saved.Guidance);
        // The purse falls from 70 to 10, so the tutorial purchase spends 60. The step moves from
        // 13 to 14, and Guidance becomes true.
        Assert.Equal(10, saved.Checkgold);
        Assert.Empty(Engine.Exceptions);
    }
}
