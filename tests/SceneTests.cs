/*
 * Builds small scenes of the game's scripts with Program's helpers and drives them by sending
 * engine messages and stepping EngineLoop's clock. The tests then check the scripts' state and the
 * sounds listed in MasterAudio.played. The tests share static state: the scene, PlayerPrefs, the
 * played-sound list and the ZallalinSDK instance. That is why parallel runs are turned off and the
 * constructor clears all of these except the SDK before each test.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's scripts in scenes that the example builds, run through the engine stand-in.
/// </summary>
public class SceneTests
{
    public SceneTests()
    {
        EngineLoop.NewScene();
        PlayerPrefs.DeleteAll();
        MasterAudio.played.Clear();
    }

    [Fact]
    public void BridgeShakesOnPlayerContactBreaksAfterBreakTimeAndGoesInactive()
    {
        Collider wheel;
        BreakBridge bridge = Program.BuildBridge(out wheel);
        Rigidbody rock = bridge.bodys[0].GetComponent<Rigidbody>();
        EngineLoop.Step(0.1f);
        // Contacts are sent by hand because the physics stub detects none; the wheel collider is
        // the one the bridge reacts to.
        bridge.gameObject.SendMessage("OnTriggerEnter", wheel);
        EngineLoop.Step(1f);
        Assert.Equal(new[] { "RockStartBreak" }, MasterAudio.played);
        // One second after the contact, the start sound has played and the rock, still kinematic,
        // has moved away from the origin.
        Assert.NotEqual(Vector3.zero, rock.transform.position);
        Assert.True(rock.isKinematic);

        // After breakTime more, the bridge breaks: its collider becomes a trigger, its layer 0 and
        // its tag Player, and the breaking sound follows.
        EngineLoop.Step(bridge.breakTime);
        Assert.True(bridge.GetComponent<Collider>().isTrigger);
        Assert.Equal(0, bridge.gameObject.layer);
        Assert.Equal("Player", bridge.gameObject.tag);
        Assert.Equal(new[] { "RockStartBreak", "RockBreaked" }, MasterAudio.played);
        Vector3 stoppedAt = rock.transform.position;
        EngineLoop.Step(0.1f);
        // From here the script no longer moves the rock; it keeps its own velocity, pointing down,
        // with spin on x in the ranges checked below.
        Assert.Equal(stoppedAt, rock.transform.position);
        Assert.False(rock.isKinematic);
        Assert.InRange(rock.velocity.y, -10f, -1f);
        Assert.InRange(rock.angularVelocity.x, 30f, 49f);
        Assert.Equal(100f, rock.maxAngularVelocity);
        Assert.True(bridge.gameObject.activeSelf);

        EngineLoop.Step(3f);
        // The bridge object stays active right after breaking and is switched off 3 seconds later.
        Assert.False(bridge.gameObject.activeSelf);
    }

    [Fact]
    public void BridgeIgnoresOtherContactsAndASecondContact()
    {
        Collider wheel;
        BreakBridge bridge = Program.BuildBridge(out wheel);
        // A collider on an object named Stone starts nothing, even after the whole break time.
        bridge.gameObject.SendMessage("OnTriggerEnter", Program.Make<Collider>("Stone"));
        EngineLoop.Step(bridge.breakTime + 0.1f);
        Assert.Empty(MasterAudio.played);
        Assert.False(bridge.GetComponent<Collider>().isTrigger);

        bridge.gameObject.SendMessage("OnTriggerEnter", wheel);
        // A second contact must not start a second break, so exactly one pair of sounds follows.
        bridge.gameObject.SendMessage("OnTriggerEnter", wheel);
        EngineLoop.Step(bridge.breakTime + 0.1f);
        Assert.Equal(new[] { "RockStartBreak", "RockBreaked" }, MasterAudio.played);
    }

    [Fact]
    public void CrateSleepsWakesWhenSeenAndFliesUpThenGoesOnAPlayerHit()
    {
        HitedBox crate = Program.BuildCrate();
        Rigidbody body = crate.GetComponent<Rigidbody>();
        EngineLoop.Step(0.1f);
        // One step in, the script has renamed the crate and put its body to sleep until it is
        // seen.
        Assert.Equal("good", crate.name);
        Assert.True(body.IsSleeping());
        crate.gameObject.SendMessage("OnBecameVisible");
        Assert.False(body.IsSleeping());

        GameObject player = Program.Make("Car");
        player.tag = "Player";
        crate.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Equal(new[] { "Crash" }, MasterAudio.played);
        Assert.Equal(0f, body.velocity.x);
        // The hit plays Crash and throws the crate straight up with spin on z: no x velocity, and
        // y and z in the ranges checked.
        Assert.InRange(body.velocity.y, 1000f, 1500f);
        Assert.InRange(body.angularVelocity.z, 2500f, 5000f);
        EngineLoop.Step(4.9f);
        Assert.True(crate);
        EngineLoop.Step(0.2f);
        // The crate still exists after 4.9 s and is gone after 5.1 s; the stub's == makes a
        // destroyed object equal to null.
        Assert.True(crate == null);
    }

    [Fact]
    public void CrateIgnoresOtherCollisionsAndASecondHitAndStaysAsleepWhenSeenUnlessAsked()
    {
        HitedBox crate = Program.BuildCrate();
        crate.isWakeWhenShow = false;
        // With both options off, being seen leaves the body asleep, and a player hit plays the
        // sound without waking it.
        crate.addForce = false;
        EngineLoop.Step(0.1f);
        crate.gameObject.SendMessage("OnBecameVisible");
        Assert.True(crate.GetComponent<Rigidbody>().IsSleeping());

        crate.gameObject.SendMessage("OnCollisionEnter", new Collision(Program.Make("Stone")));
        Assert.Empty(MasterAudio.played);
        GameObject player = Program.Make("Car");
        player.tag = "Player";
        crate.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        crate.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Equal(new[] { "Crash" }, MasterAudio.played);
        Assert.True(crate.GetComponent<Rigidbody>().IsSleeping());
    }

    [Fact]
    public void CarBodyTakesItsCentreOfMassAndIsPushedDownOnlyWhileAwake()
    {
        SetMassCenter carBody = Program.BuildCarBody();
        Rigidbody body = carBody.GetComponent<Rigidbody>();
        EngineLoop.Step(0.1f);
        // By the first step the script has set the centre of mass and put the body to sleep, so no
        // push happens while it is asleep.
        Assert.Equal(new Vector3(0f, -0.5f, 0.2f), body.centerOfMass);
        Assert.True(body.IsSleeping());
        Assert.Equal(Vector3.zero, body.velocity);

        body.WakeUp();
        EngineLoop.Step(0.1f);
        // Once awake, one 0.1 s step leaves the y velocity at -5 times 0.1, that is -0.5, checked
        // to 3 decimals.
        Assert.Equal(-5f * 0.1f, body.velocity.y, 3);
    }

    [Fact]
    public void RoadTileMovesItsBusStopTurnsToAnExitAndFindsItsCheckPoint()
    {
        GameObject busStop;
        Map tile = Program.BuildRoadTile(out busStop);
        Assert.Null(busStop.transform.parent);
        // The bus stop is taken out of the tile when built: it has no parent, and the tile no
        // longer finds it by name.
        Assert.Null(tile.transform.FindChild("BusStop"));

        tile.gameObject.SendMessage("GetSaveMeCheckPoint");
        Assert.Equal("CheckPoint", tile.savemeCheckPoint.name);

        // Entry (0, -1) turns the tile to 180° and keeps (0, -1) as the exit.
        tile.ChooseRotateRandom(new Vector2(0f, -1f));
        Assert.Equal(new Vector3(0f, 180f, 0f), tile.transform.eulerAngles);
        Assert.Equal(new Vector2(0f, -1f), tile.outMapVec);
        tile.is90 = true;
        tile.ChooseRotateRandom(new Vector2(1f, 0f));
        Assert.Equal(Vector3.zero, tile.transform.eulerAngles);
        Assert.Equal(new Vector2(0f, 1f), tile.outMapVec);
        // Entry (0, 1) picks one of two exits at random, so the check accepts both: exit +x goes
        // with 90° and exit -x with 270°.
        tile.ChooseRotateRandom(new Vector2(0f, 1f));
        Assert.Contains(tile.outMapVec, new[] { new Vector2(1f, 0f), new Vector2(-1f, 0f) });
        Assert.Equal(tile.outMapVec.x > 0 ? 90f : 270f, tile.transform.eulerAngles.y);

        tile.DestoryBusStop();
        Assert.True(busStop == null);
    }

    [Fact]
    public void RoadEntryWithNoMatchKeepsTheRotationAndExit()
    {
        GameObject busStop;
        Map tile = Program.BuildRoadTile(out busStop);
        tile.ChooseRotateRandom(new Vector2(0f, -1f));
        // An entry that matches no case, here (5, 5), leaves the earlier rotation and exit as they
        // were.
        tile.ChooseRotateRandom(new Vector2(5f, 5f));
        Assert.Equal(new Vector3(0f, 180f, 0f), tile.transform.eulerAngles);
        Assert.Equal(new Vector2(0f, -1f), tile.outMapVec);
    }

    [Fact]
    public void MapSkinShowsTheSkinOfTheUsersSceneAndCreatMapGroupsTheMaps()
    {
        // The user's scene is set before building so the skin picks the map of scene2, and its
        // clone sits at the skin's position.
        Main.Sington().GetUserData().nowScene = "scene2";
        MapSkin skin = Program.BuildMapSkin();
        EngineLoop.Step(0.1f);
        Transform shown = skin.transform.FindChild("RoadMap2(Clone)");
        Assert.Equal(skin.transform.position, shown.position);

        // SetMapName gives each map a parent named after it, RoadMap1 and RoadMap2, placed at the
        // skin's position.
        skin.gameObject.SendMessage("SetMapName");
        Assert.Equal("RoadMap1", skin.maps[0].transform.parent.name);
        Assert.Equal("RoadMap2", skin.maps[1].transform.parent.name);
        Assert.Equal(skin.transform.position, skin.maps[1].transform.parent.position);
    }

    [Fact]
    public void StatBarsFillWithValueOverFullValue()
    {
        PropertyDisplayer speed = Program.BuildStatBars("Speed");
        PropertyDisplayer handling = Program.BuildStatBars("Handling");
        speed.Fill(50f, 100f, 150f);
        // Values of 50, 100 and 150 give 0.25, 0.5 and 0.75, which fits a full value of 200: 50 /
        // 200 = 0.25.
        Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, new[] { speed.current.fillImage.fillAmount, speed.target.fillImage.fillAmount, speed.max.fillImage.fillAmount });

        handling.target = null;
        // With handling's target bar removed, the array form still fills the other bars: 20 / 200
        // = 0.1 for current and 40 / 200 = 0.2 for target.
        PropertyDisplayer.Fill(new[] { speed, handling }, 20f, 40f);
        Assert.Equal(0.1f, handling.current.fillImage.fillAmount);
        Assert.Equal(0.2f, speed.target.fillImage.fillAmount);
        PropertyDisplayer.Fill(null, 200f, 200f, 200f);
        PropertyDisplayer.Fill(new PropertyDisplayer[0], 200f);
        // A null or empty array changes nothing, so the earlier 0.1 stays.
        Assert.Equal(0.1f, speed.current.fillImage.fillAmount);
    }

    [Fact]
    public void RealMoneyPurchaseStaysUnpaid()
    {
        ZallalinSDK.Instance().answerPaid = false;
        GDECarData car = GDEDataExtensions.TryGetCustom<GDECarData>("car2");
        RealMoneyBuyButton button = Program.BuildBuyButton(car);
        Assert.Equal("$1.99", button.adStateAvailableText.text);
        button.OnRealMoneyBuy();
        // An unpaid answer never calls BuySucceeded, so car2 stays locked.
        Assert.False(car.isunlcok);
    }

    [Fact]
    public void PaidPurchaseRunsTheActionAndTurnsTheAdsOff()
    {
        GDECarData car = GDEDataExtensions.TryGetCustom<GDECarData>("car2");
        RealMoneyBuyButton button = Program.BuildBuyButton(car);
        ZallalinSDK.Instance().answerPaid = true;
        try
        {
            button.OnRealMoneyBuy();
        }
        finally
        {
            // The SDK is a shared singleton; resetting the flag in finally keeps later tests from
            // getting paid answers even if the purchase throws.
            ZallalinSDK.Instance().answerPaid = false;
        }
        Assert.True(car.isunlcok);
        Assert.True(ZallalinSDK.Instance().interstitialAdsOff);
        Assert.True(ZallalinSDK.Instance().bannerAdsOff);
    }

    [Fact]
    public void ImageConditionDropsNullsExceptedSpritesAndImagesShowingNoExpectedSprite()
    {
        Sprite road = new Sprite(), grass = new Sprite(), sky = new Sprite();
        // Four images are built, two of them showing road; Reset points the selector at Image
        // targets.
        SelectorImageCondition condition = Program.BuildSelector(road, grass, sky, road);
        condition.gameObject.SendMessage("Reset");
        Assert.Equal("Image", condition.targetSelector.targetTypeName);
        condition.exceptSprites.Add(grass);
        condition.expectSprites.Add(road);
        condition.targetSelector.Select();
        // With grass excepted and road expected, only the two road images are kept, and sky is
        // dropped for showing no expected sprite.
        Assert.Equal(2, condition.targetSelector.results.Count);

        UnityEngine.Object.Destroy(condition.targetSelector.results[0]);
        condition.targetSelector.results.Add(null);
        condition.gameObject.SendMessage("CullResult");
        // A destroyed result and a null one are both culled, leaving one road image.
        Assert.Equal(road, Assert.Single(condition.targetSelector.results).GetComponent<Image>().sprite);
    }

    [Fact]
    public void EmptyExpectListKeepsEveryImageThatIsNotExcepted()
    {
        Sprite road = new Sprite(), grass = new Sprite(), sky = new Sprite();
        SelectorImageCondition condition = Program.BuildSelector(road, grass, sky);
        condition.gameObject.SendMessage("Reset");
        condition.exceptSprites.Add(grass);
        condition.targetSelector.Select();
        // With no expected sprites, every image except the excepted grass stays, in order.
        Assert.Equal(new[] { road, sky }, condition.targetSelector.results.ConvertAll(image => ((Image)image).sprite));
    }

    [Fact]
    public void OfferFirstWaitsHiddenCountingDown()
    {
        SpecialOfferTime offer = Program.BuildSpecialOffer();
        EngineLoop.Step(0.1f);
        Assert.Equal(Vector3.zero, offer.transform.localScale);
        Assert.False(UITween.IsShown(offer.panelTweenName));
        // A fresh offer starts hidden at scale zero and counts down from 59:59.
        Assert.Equal("59:59", offer.remainShowTime.text);
        offer.OnShow();
        Assert.True(UITween.IsShown(offer.panelTweenName));
        offer.OnClose();
        Assert.False(UITween.IsShown(offer.panelTweenName));

        // A wait that ended late last December is over in the new year.
        EngineLoop.NewScene();
        // The saved time is the total seconds since DateTime.MinValue, written as text.
        PlayerPrefs.SetString("lastRemainTime", (new System.DateTime(System.DateTime.Now.Year - 1, 12, 31, 23, 30, 0) - System.DateTime.MinValue).TotalSeconds.ToString());
        offer = Program.BuildSpecialOffer();
        EngineLoop.Step(0.1f);
        // With that wait over, the offer shows at once, at scale one.
        Assert.Equal(Vector3.one, offer.transform.localScale);
    }

    [Fact]
    public void OfferShowsWhenTheWaitEndsInHoursThenHidesAndWaitsAgain()
    {
        SpecialOfferTime offer = Program.BuildSpecialOffer();
        // There is no wait, and the showing time of 3725 s is 1 h 2 min 5 s; after the 20 ms of
        // real time below, the text reads 01:02:04.
        offer.waitTime = 0f;
        offer.showTime = 3725f;
        EngineLoop.Step(0.02f);
        System.Threading.Thread.Sleep(20);
        EngineLoop.Step(0.02f);
        Assert.Equal(Vector3.one, offer.transform.localScale);
        Assert.Equal("01:02:04", offer.remainTime.text);
        Assert.Equal("01:02:04", offer.remainTime2.text);
        offer.OnShow();

        // Setting this saved time to 0 seconds ends the showing, so one step later the offer is
        // hidden again.
        PlayerPrefs.SetString("futureTime_30min", "0");
        EngineLoop.Step(0.04f);
        Assert.Equal(Vector3.zero, offer.transform.localScale);
        Assert.False(UITween.IsShown(offer.panelTweenName));
        Assert.Equal("01:02:04", offer.remainShowTime.text);
    }

    [Fact]
    public void UnlockPanelShowsTheItemsRoutesAndPricesOrTheMasks()
    {
        UnlockTypePanel panel = Program.BuildUnlockPanel();
        GDECarData car2 = GDEDataExtensions.TryGetCustom<GDECarData>("car2");
        panel.SetUnlockData(car2);
        // For car2 the panel shows the coin and watch-an-ad routes, not dollar or gift, with no
        // coin mask.
        Assert.Equal(new[] { true, false, true, true, false, false, false }, new[] { panel.unlockTypesRoot.activeSelf, panel.unlockTypeMaskRoot.activeSelf,
            panel.coinUnlockRoot.activeSelf, panel.watchUnlockRoot.activeSelf, panel.dollarUnlockRoot.activeSelf, panel.giftUnlockRoot.activeSelf, panel.coinUnlockMaskRoot.activeSelf });
        Assert.Equal("2000", panel.coinPriceText.text);
        Assert.Equal("Icon/car2First", UnlockTypePanel.GetIconPath(car2));

        GDEItemData paint = GDEDataExtensions.TryGetCustom<GDEItemData>("paintRed");
        panel.SetUnlockData(paint);
        // paintRed unlocks only by gift, so the type list gives way to its mask and the gift route
        // shows with its own mask.
        Assert.Equal(new[] { false, true, false, true, true }, new[] { panel.unlockTypesRoot.activeSelf, panel.unlockTypeMaskRoot.activeSelf,
            panel.coinUnlockRoot.activeSelf, panel.giftUnlockRoot.activeSelf, panel.giftUnlockMaskRoot.activeSelf });
        Assert.Equal("Icon/paintRed", UnlockTypePanel.GetIconPath(paint));
        Assert.True(UnlockTypePanel.OnlyGiftUnlockAvailable(paint.unLockItem.unlockType));
        Assert.False(UnlockTypePanel.OnlyCoinUnlockAvailable(car2.unLockItem.unlockType));
        Assert.Equal("$0.99", UnlockTypePanel.GetUsdPrice("0.99"));
        // A dollar sign is added only when the price lacks one.
        Assert.Equal("$0.99", UnlockTypePanel.GetUsdPrice("$0.99"));
    }
}
