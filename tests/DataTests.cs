/*
 * Checks the game's data records against the shipped data file. The tests cover finding records by
 * type, schema name, key and list, and logging what can't be found. They also cover saving changed
 * fields into PlayerPrefs, loading them back over the file's values, and resetting fields to the
 * file's values. Each test starts with empty PlayerPrefs, so any value the test does not set comes
 * from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>
/// The look-ups and the saved records over the data file that ships with the game.
/// </summary>
public class DataTests
{
    public DataTests()
    {
        // xUnit makes a new instance for each test, so this clearing runs before every test and
        // drops the values that earlier tests saved.
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void LookUpsFindRecordsByTypeSchemaKeyAndList()
    {
        List<GDECarData> cars = GDEDataExtensions.GetDataList<GDECarData>();
        Assert.Equal(new[] { "car1", "car2" }, GDEDataExtensions.GetKeysList(cars));
        Assert.Equal(GDEDataExtensions.GetKeysList("UnLockItem"), GDEDataExtensions.GetKeysList<GDEUnLockItemData>());
        Assert.Equal(new[] { "Coin", "WatchAd", "Dollar", "Gift", "CoinWatchAd" }, GDEDataExtensions.GetKeysList<GDEUnlockTypeData>());

        GDECarData car2;
        Assert.True(GDEDataExtensions.TryGetCustom(cars, "car2", out car2));
        // The record found is the list's own element, not a copy.
        Assert.Same(cars[1], car2);
        Assert.Equal(1, GDEDataExtensions.GetElementIndex(cars, GDEDataExtensions.TryGetCustom<GDECarData>("car2")));
        Assert.Equal(40f, car2.speed);
        Assert.Equal("paintBlue", car2.nowpaint.Key);
        Assert.Equal(new Color(0f, 0f, 1f, 1f), car2.nowpaint.paintcolor);
        Assert.Equal("unlockPaint", car2.nowpaint.unLockItem.Key);
        Assert.Equal(2, GDEDataExtensions.TryGetCustom<GDESceneData>("scene2").itemSkin);
        Assert.Equal(50, Main.Sington().GetUserData().savemeCoinPrice);
    }

    [Fact]
    public void AKeyWithNoRecordGivesNullAndEmptyKeysAreLogged()
    {
        StringWriter errors = new StringWriter();
        TextWriter console = Console.Error;
        // Debug.LogError writes to Console.Error in the stub, so swapping the writer captures the
        // logged lines; the finally block restores the console even when an assertion fails.
        Console.SetError(errors);
        try
        {
            Assert.Null(GDEDataExtensions.TryGetCustom<GDECarData>("noSuchCar"));
            // The unknown key is left out of the result rather than giving a null entry.
            Assert.Equal(new[] { "car2" }, GDEDataExtensions.GetKeysList(GDEDataExtensions.GetDataList<GDECarData>(new List<string> { "noSuchCar", "car2" })));
            List<GDECarData> cars = new List<GDECarData> { new GDECarData(), GDEDataExtensions.TryGetCustom<GDECarData>("car1") };
            GDECarData found;
            Assert.False(GDEDataExtensions.TryGetCustom(cars, "car2", out found));
            Assert.Null(found);
            Assert.Equal(1, GDEDataExtensions.GetElementIndex(cars, "car1"));
            Assert.Equal(-1, GDEDataExtensions.GetElementIndex(cars, new GDECarData()));
            Assert.True(GDEDataExtensions.IsNullOrEmpty<GDECarData>(null));
        }
        finally
        {
            Console.SetError(console);
        }
        // The log must hold exactly two list[0] lines and then one missing-key line, each ending
        // with a newline.
        Assert.Equal("Error : list[0] is null!" + Environment.NewLine + "Error : list[0] is null!" + Environment.NewLine + "Data Key is null" + Environment.NewLine, errors.ToString());
    }

    [Fact]
    public void RecordsLoadTheFileThenTheSavedValuesAndSaveOnlyChanges()
    {
        GDEUserData user = Main.Sington().GetUserData();
        Assert.Equal(1000, user.money);
        user.money = 1000;
        // Writing a value equal to the current one saves nothing, so the key is still absent.
        Assert.False(PlayerPrefs.HasKey("user_money"));
        user.money = 1500;
        user.nowScene = "scene2";
        // The change is saved under the record's key and the field name joined by an underscore.
        Assert.Equal(1500, PlayerPrefs.GetInt("user_money"));
        GDEUserData reloaded = Main.Sington().GetUserData();
        Assert.Equal(1500, reloaded.money);
        Assert.Equal("scene2", reloaded.nowScene);

        GDECarData car = GDEDataExtensions.TryGetCustom<GDECarData>("car1");
        car.paint_list.RemoveAt(0);
        // After the in-place RemoveAt, Set_paint_list saves the list, and the reload below finds
        // only paintBlue left.
        car.Set_paint_list();
        car.nowwheel = car.wheel_list[1];
        car.hp = 80f;
        // Fields of the sub-record nowpaint are saved as well, as the reloaded record shows.
        car.nowpaint.paintcolor = new Color(0f, 1f, 0f, 1f);
        car.nowpaint.isunlcok = false;
        GDECarData carReloaded = GDEDataExtensions.TryGetCustom<GDECarData>("car1");
        Assert.Equal("paintBlue", Assert.Single(carReloaded.paint_list).Key);
        Assert.Equal("wheelSport", carReloaded.nowwheel.Key);
        Assert.Equal(80f, carReloaded.hp);
        Assert.Equal(new Color(0f, 1f, 0f, 1f), carReloaded.nowpaint.paintcolor);
        Assert.False(carReloaded.nowpaint.isunlcok);
    }

    [Fact]
    public void ResetsBringBackTheFilesValuesSubRecordsIncluded()
    {
        GDEUserData user = Main.Sington().GetUserData();
        user.money = 5;
        user.nowcar = "car2";
        user.Reset_money();
        Assert.Equal(1000, user.money);
        // Reset_money touches only money, so the saved nowcar is still read back.
        Assert.Equal("car2", Main.Sington().GetUserData().nowcar);
        user.ResetAll();
        Assert.Equal("car1", user.nowcar);
        // ResetAll also removes the saved keys.
        Assert.False(PlayerPrefs.HasKey("user_nowcar"));

        GDECarData car = GDEDataExtensions.TryGetCustom<GDECarData>("car1");
        car.paint_list.Clear();
        car.Set_paint_list();
        car.nowwheel = car.wheel_list[1];
        car.speed = 99f;
        car.nowpaint.isunlcok = false;
        car.ResetAll();
        Assert.Equal(new[] { "paintRed", "paintBlue" }, GDEDataExtensions.GetKeysList(car.paint_list));
        Assert.Equal("wheelBasic", car.nowwheel.Key);
        Assert.Equal(30f, car.speed);
        Assert.True(car.nowpaint.isunlcok);
        // The reset reaches the sub-record's saved value too, because a fresh look-up sees it
        // unlocked again.
        Assert.True(GDEDataExtensions.TryGetCustom<GDECarData>("car1").nowpaint.isunlcok);
    }
}
