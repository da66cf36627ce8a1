// Plays the Unity engine's part over the engine stand-in in stubs/: builds a small scene and wires
// the game's scripts as the game would, steps the frames, sends the engine's messages and the
// editor commands, and prints what each script did. The tests build the same scene through it.
using System;
using System.Threading;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main builds every section into one scene and never calls EngineLoop.NewScene. Time.time counts
/// frames of 0.02 s from the first Step, so each section's frames continue the clock of the ones
/// before it, and all sections share the one MasterAudio.played list.
/// </summary>
public static class Program
{
    /// <summary>
    /// Creates a named object and parents it under parent; with the default null, SetParent leaves
    /// it at the top level of the hierarchy.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    /// <summary>
    /// Adds T to a fresh object and returns the component rather than the object, so callers reach
    /// the object through .gameObject or .transform.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A bridge of two kinematic rocks, and the player's car with a wheel collider to touch it.
    /// </summary>
    public static BreakBridge BuildBridge(out Collider wheel)
    {
        BreakBridge bridge = Make<BreakBridge>("Bridge");
        bridge.gameObject.AddComponent<Collider>();
        bridge.gameObject.layer = 8;
        // bodys gets one slot per rock; each rock is a kinematic Rigidbody parented under the
        // bridge, and its Transform fills the slot of the same index, so bodys[0] is Rock0.
        bridge.bodys = new Transform[2];
        for (int i = 0; i < bridge.bodys.Length; i++)
        {
            Rigidbody rock = Make<Rigidbody>("Rock" + i, bridge.transform);
            rock.isKinematic = true;
            bridge.bodys[i] = rock.transform;
        }
        // The car stays at the top level, so the wheel's transform.root is the car itself, tagged
        // "Player"; the crate section reuses that root as the other side of its collision.
        GameObject car = Make("Car");
        car.tag = "Player";
        wheel = Make<Collider>("Wheel", car.transform);
        return bridge;
    }

    public static HitedBox BuildCrate()
    {
        // The Rigidbody is added first, on the same object, so it is already present when HitedBox
        // is added; Main reads it back with GetComponent.
        HitedBox crate = Make<Rigidbody>("Crate").gameObject.AddComponent<HitedBox>();
        crate.isWakeWhenShow = true;
        crate.addForce = true;
        return crate;
    }

    public static SetMassCenter BuildCarBody()
    {
        SetMassCenter carBody = Make<Rigidbody>("CarBody").gameObject.AddComponent<SetMassCenter>();
        carBody.center = Make("Center", carBody.transform).transform;
        // The local position (0, -0.5, 0.2) puts Center half a unit below and 0.2 ahead of the
        // body's origin; Main reads centerOfMass after a few frames.
        carBody.center.localPosition = new Vector3(0f, -0.5f, 0.2f);
        return carBody;
    }

    public static Map BuildRoadTile(out GameObject busStop)
    {
        // The tile's children are, in order, BusStop, a CheckPoint carrying SavemeCheckPoints, and
        // a Road with a Renderer; Map is added last, after all three exist.
        GameObject tile = Make("RoadTile");
        busStop = Make("BusStop", tile.transform);
        Make<SavemeCheckPoints>("CheckPoint", tile.transform);
        Make<Renderer>("Road", tile.transform);
        return tile.AddComponent<Map>();
    }

    public static MapSkin BuildMapSkin()
    {
        MapSkin skin = Make<MapSkin>("Road");
        // The skin sits at (10, 0, 0), and maps lists its two children, Straight then Curve, which
        // Main checks by name and parent after sending SetMapName.
        skin.transform.position = new Vector3(10f, 0f, 0f);
        skin.maps = new[] { Make("Straight", skin.transform), Make("Curve", skin.transform) };
        return skin;
    }

    public static PropertyDisplayer BuildStatBars(string name)
    {
        PropertyDisplayer displayer = Make<PropertyDisplayer>(name);
        displayer.fullValue = 200f;
        displayer.current = Make<ProcessBar>("Current", displayer.transform);
        displayer.target = Make<ProcessBar>("Target", displayer.transform);
        displayer.max = Make<ProcessBar>("Max", displayer.transform);
        // GetComponentsInChildren also searches the object itself, but only the three child bars
        // carry a ProcessBar, so current, target and max each get their own Image as fill.
        foreach (ProcessBar bar in displayer.GetComponentsInChildren<ProcessBar>())
            bar.fillImage = bar.gameObject.AddComponent<Image>();
        return displayer;
    }

    /// <summary>
    /// The button that buys the car with real money; a paid purchase unlocks the car.
    /// </summary>
    public static RealMoneyBuyButton BuildBuyButton(GDECarData car)
    {
        RealMoneyBuyButton button = Make<RealMoneyBuyButton>("BuyButton");
        button.adStateAvailableText = Make<Text>("Label", button.transform);
        // GetUsdPrice turns the record's usd string into the price passed on. The lambda captures
        // this car record, so if the button runs it, isunlcok changes on the same instance that
        // Main prints afterwards.
        button.SetButtonInfo(UnlockTypePanel.GetUsdPrice(car.unLockItem.usd), car.Key, () => car.isunlcok = true);
        return button;
    }

    public static SelectorImageCondition BuildSelector(params Sprite[] sprites)
    {
        GameObject panel = Make("Panel");
        panel.AddComponent<Selector>();
        SelectorImageCondition condition = panel.AddComponent<SelectorImageCondition>();
        // One Image child is made per sprite and named after it; road is passed twice, so two
        // children share the name road. The Title Text follows as a component of another type.
        foreach (Sprite sprite in sprites)
            Make<Image>(sprite.name, panel.transform).sprite = sprite;
        Make<Text>("Title", panel.transform);
        return condition;
    }

    public static SpecialOfferTime BuildSpecialOffer()
    {
        SpecialOfferTime offer = Make<SpecialOfferTime>("SpecialOffer");
        // special points at the offer's own object, so anything the script shows or hides through
        // special is the offer itself.
        offer.special = offer.gameObject;
        offer.remainTime = Make<Text>("RemainTime", offer.transform);
        offer.remainTime2 = Make<Text>("RemainTime2", offer.transform);
        offer.remainShowTime = Make<Text>("RemainShowTime", offer.transform);
        return offer;
    }

    public static UnlockTypePanel BuildUnlockPanel()
    {
        UnlockTypePanel panel = Make<UnlockTypePanel>("UnlockPanel");
        Transform root = panel.transform;
        // Each unlock route gets a visible root and a mask root, coin and dollar also get a price
        // Text, and all of them are direct children of the panel.
        panel.unlockTypesRoot = Make("UnlockTypes", root);
        panel.unlockTypeMaskRoot = Make("UnlockTypesMask", root);
        panel.coinUnlockRoot = Make("Coin", root);
        panel.coinUnlockMaskRoot = Make("CoinMask", root);
        panel.coinPriceText = Make<Text>("CoinPrice", root);
        panel.watchUnlockRoot = Make("WatchAd", root);
        panel.watchUnlockMaskRoot = Make("WatchAdMask", root);
        panel.dollarUnlockRoot = Make("Dollar", root);
        panel.dollarUnlockMaskRoot = Make("DollarMask", root);
        panel.dollarPrice = Make<Text>("DollarPrice", root);
        panel.giftUnlockRoot = Make("Gift", root);
        panel.giftUnlockMaskRoot = Make("GiftMask", root);
        return panel;
    }

    public static void Main()
    {
        Collider wheel;
        BreakBridge bridge = BuildBridge(out wheel);
        Rigidbody rock = bridge.bodys[0].GetComponent<Rigidbody>();
        // Five frames (0.1 / 0.02) run before the trigger, so the scripts' Start has run before
        // the message arrives, as in a running scene.
        EngineLoop.Step(0.1f);
        // SendMessage stands in for the physics engine, passing the wheel collider as the other
        // collider of the trigger.
        bridge.gameObject.SendMessage("OnTriggerEnter", wheel);
        // Fifty frames pass before the rock's position is read.
        EngineLoop.Step(1f);
        Console.WriteLine("bridge touched: rock shaking at " + rock.transform.position);
        // Step rounds breakTime / 0.02 to whole frames; a breakTime of 2 would run 100 frames.
        EngineLoop.Step(bridge.breakTime);
        Console.WriteLine("bridge broke: trigger " + bridge.GetComponent<Collider>().isTrigger + ", tag " + bridge.gameObject.tag + ", rock kinematic " + rock.isKinematic + ", velocity " + rock.velocity);
        // 150 more frames pass before activeSelf is read; played holds every sound name since the
        // program began, in order.
        EngineLoop.Step(3f);
        Console.WriteLine("bridge active " + bridge.gameObject.activeSelf + "; sounds " + string.Join(", ", MasterAudio.played));

        HitedBox crate = BuildCrate();
        Rigidbody crateBody = crate.GetComponent<Rigidbody>();
        EngineLoop.Step(0.1f);
        Console.WriteLine("crate '" + crate.name + "' asleep " + crateBody.IsSleeping());
        // OnBecameVisible is sent by hand, since nothing renders here.
        crate.gameObject.SendMessage("OnBecameVisible");
        Console.WriteLine("crate seen, asleep " + crateBody.IsSleeping());
        // The collision's other object is the car root tagged "Player" from BuildBridge, not the
        // wheel.
        crate.gameObject.SendMessage("OnCollisionEnter", new Collision(wheel.transform.root.gameObject));
        // This prints the last entry of the shared played list. It may still be the bridge's sound
        // if the hit played none, and an empty list would throw.
        Console.WriteLine("crate hit: velocity " + crateBody.velocity + ", sound " + MasterAudio.played[MasterAudio.played.Count - 1]);
        // 255 frames (5.1 s) pass before the check; Unity's overloaded == reports a destroyed
        // object as null.
        EngineLoop.Step(5.1f);
        Console.WriteLine("crate destroyed " + (crate == null));

        SetMassCenter carBody = BuildCarBody();
        Rigidbody carRigidbody = carBody.GetComponent<Rigidbody>();
        EngineLoop.Step(0.1f);
        Console.WriteLine("centre of mass " + carRigidbody.centerOfMass + ", asleep " + carRigidbody.IsSleeping() + ", velocity " + carRigidbody.velocity);
        // WakeUp is called so that the next five frames run with the body awake, and the two
        // velocity prints compare the asleep and awake states.
        carRigidbody.WakeUp();
        EngineLoop.Step(0.1f);
        Console.WriteLine("awake: velocity " + carRigidbody.velocity);

        GameObject busStop;
        Map tile = BuildRoadTile(out busStop);
        // BusStop was created under the tile; this print checks whether it has been moved to the
        // top level.
        Console.WriteLine("bus stop moved to the top level " + (busStop.transform.parent == null));
        tile.gameObject.SendMessage("GetSaveMeCheckPoint");
        // Entry (0, 1) is tried on the default tile, then entry (1, 0) after is90 is set on the
        // same tile, so the second rotation starts from whatever the first left.
        tile.ChooseRotateRandom(new Vector2(0f, 1f));
        Console.WriteLine("check point " + tile.savemeCheckPoint.name + "; entry (0, 1): rotation " + tile.transform.eulerAngles + ", exit " + tile.outMapVec);
        tile.is90 = true;
        tile.ChooseRotateRandom(new Vector2(1f, 0f));
        Console.WriteLine("90 tile, entry (1, 0): rotation " + tile.transform.eulerAngles + ", exit " + tile.outMapVec);
        // The busStop == null check after this call relies on Unity's overloaded ==, which is true
        // for destroyed objects.
        tile.DestoryBusStop();
        Console.WriteLine("bus stop removed " + (busStop == null));

        MapSkin skin = BuildMapSkin();
        EngineLoop.Step(0.1f);
        // After five frames the skin should hold a child named "RoadMap1(Clone)", the name
        // Instantiate gives a copy. FindChild returns null when no child has that name, and
        // reading .name would then throw.
        Console.WriteLine("skin " + skin.transform.FindChild("RoadMap1(Clone)").name + " at " + skin.transform.FindChild("RoadMap1(Clone)").position);
        skin.gameObject.SendMessage("SetMapName");
        Console.WriteLine("CreatMap: " + skin.maps[0].name + " under " + skin.maps[0].transform.parent.name + ", " + skin.maps[1].name + " under " + skin.maps[1].transform.parent.name);

        PropertyDisplayer speed = BuildStatBars("Speed");
        PropertyDisplayer handling = BuildStatBars("Handling");
        // The values 50, 100 and 150 are measured against the fullValue of 200 set in
        // BuildStatBars; the print shows the three fill amounts that PropertyDisplayer computed.
        speed.Fill(50f, 100f, 150f);
        Console.WriteLine("speed bars " + speed.current.fillImage.fillAmount + ", " + speed.target.fillImage.fillAmount + ", " + speed.max.fillImage.fillAmount);
        PropertyDisplayer.Fill(new[] { speed, handling }, 20f);
        // The null call is made before the print, so the print reads the bars after both static
        // calls.
        PropertyDisplayer.Fill(null, 20f);
        Console.WriteLine("both current bars " + speed.current.fillImage.fillAmount + ", " + handling.current.fillImage.fillAmount);

        // BuildBuyButton dereferences car.unLockItem, so a missing car2 record would throw there.
        GDECarData car2 = GDEDataExtensions.TryGetCustom<GDECarData>("car2");
        RealMoneyBuyButton button = BuildBuyButton(car2);
        button.OnRealMoneyBuy();
        Console.WriteLine("button '" + button.adStateAvailableText.text + "' for " + button.key + ": car unlocked " + car2.isunlcok + ", banner ads off " + ZallalinSDK.Instance().bannerAdsOff);

        Sprite road = new Sprite { name = "road" }, grass = new Sprite { name = "grass" }, sky = new Sprite { name = "sky" };
        SelectorImageCondition condition = BuildSelector(road, grass, sky, road);
        // Reset is the editor's callback when a script is added. Sent by hand here,
        // SelectorCondition.Reset points targetSelector at the panel's Selector, which the next
        // line dereferences.
        condition.gameObject.SendMessage("Reset");
        // Select rebuilds results from every component under the panel, the panel's own included,
        // whose runtime type name equals targetTypeName, then runs CullResult on each
        // SelectorCondition on the panel.
        condition.targetSelector.Select();
        Console.WriteLine("selected " + condition.targetSelector.targetTypeName + ": " + string.Join(", ", condition.targetSelector.results));
        condition.exceptSprites.Add(grass);
        condition.expectSprites.Add(road);
        // grass goes to exceptSprites and road to expectSprites, and then the first result is
        // destroyed before the cull is sent.
        UnityEngine.Object.Destroy(condition.targetSelector.results[0]);
        condition.gameObject.SendMessage("CullResult");
        Console.WriteLine("culled: " + string.Join(", ", condition.targetSelector.results));

        SpecialOfferTime offer = BuildSpecialOffer();
        offer.waitTime = 1.5f;
        // showTime of 3725 s is 1 h 2 min 5 s (3600 + 120 + 5).
        offer.showTime = 3725f;
        EngineLoop.Step(0.1f);
        Console.WriteLine("offer hidden (scale " + offer.transform.localScale + "), shows in " + offer.remainShowTime.text);
        // Time.time counts only stepped frames and stands still while the thread sleeps. The 1.6 s
        // sleep moves only the system clock past the waitTime of 1.5, and the next Step adds just
        // 0.1 s of Time.time.
        Thread.Sleep(1600);
        EngineLoop.Step(0.1f);
        offer.OnShow();
        Console.WriteLine("offer shown (scale " + offer.transform.localScale + ", panel " + UITween.IsShown(offer.panelTweenName) + "), ends in " + offer.remainTime.text);
        offer.OnClose();

        UnlockTypePanel panel = BuildUnlockPanel();
        panel.SetUnlockData(car2);
        Console.WriteLine("car2 (" + car2.unLockItem.unlockType.Key + "): coin " + panel.coinUnlockRoot.activeSelf + " " + panel.coinPriceText.text + ", watch " + panel.watchUnlockRoot.activeSelf + ", dollar " + panel.dollarUnlockRoot.activeSelf + ", masks " + panel.unlockTypeMaskRoot.activeSelf + ", icon " + UnlockTypePanel.GetIconPath(car2));
        GDECarData car1 = GDEDataExtensions.TryGetCustom<GDECarData>("car1");
        // The same panel is reused for car1, so the active states printed next are whatever
        // SetUnlockData left after both calls.
        panel.SetUnlockData(car1);
        Console.WriteLine("car1 (" + car1.unLockItem.unlockType.Key + ", unlocked): dollar " + panel.dollarUnlockRoot.activeSelf + " " + panel.dollarPrice.text + ", masks " + panel.unlockTypeMaskRoot.activeSelf);

        // The cars are listed through the GetKeysList overload that takes a list, and the items
        // through the generic overload that takes none.
        Console.WriteLine("cars " + string.Join(", ", GDEDataExtensions.GetKeysList(GDEDataExtensions.GetDataList<GDECarData>())) + "; items " + string.Join(", ", GDEDataExtensions.GetKeysList<GDEItemData>()));
        Console.WriteLine("car2 at " + GDEDataExtensions.GetElementIndex(GDEDataExtensions.GetDataList<GDECarData>(), "car2") + "; an empty key at " + GDEDataExtensions.GetElementIndex(GDEDataExtensions.GetDataList<GDECarData>(), "") + "; 'noSuchCar' gives " + (GDEDataExtensions.TryGetCustom<GDECarData>("noSuchCar") == null ? "null" : "a record"));

        // global:: picks the Main class, because inside Program the bare name Main refers to the
        // Main method.
        GDEUserData user = global::Main.Sington().GetUserData();
        user.money += 250;
        // Saved fields go to PlayerPrefs under "<key>_<field>", here user_money; the second
        // GetUserData call asks for the record again and prints its money.
        Console.WriteLine("money saved " + PlayerPrefs.GetInt("user_money") + ", reloaded " + global::Main.Sington().GetUserData().money);
        user.Reset_money();
        // RemoveAt(1) needs car1 to have at least two paints, or it throws; Set_paint_list then
        // saves the shorter list, which the reload in the next print reads back.
        car1.paint_list.RemoveAt(1);
        car1.Set_paint_list();
        // isunlcok is cleared on nowpaint so that the print after ResetAll shows whether the reset
        // restores it.
        car1.nowpaint.isunlcok = false;
        Console.WriteLine("money reset " + user.money + "; car1 paints saved " + GDEDataExtensions.TryGetCustom<GDECarData>("car1").paint_list.Count + ", red paint unlocked " + car1.nowpaint.isunlcok);
        // ResetAll is called on the same car1 instance, and the print reads that instance's paint
        // count and nowpaint afterwards.
        car1.ResetAll();
        Console.WriteLine("car1 reset: paints " + car1.paint_list.Count + ", red paint unlocked " + car1.nowpaint.isunlcok);
    }
}
