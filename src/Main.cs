using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game's singleton: the game data and the user's record.
/// </summary>
public class Main
{
    private static Main sington;

    public static Main Sington()
    {
        if (sington == null)
        {
            sington = new Main();
        }
        return sington;
    }

    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataExtensions.GetDataDictionary();
    }

    public GDEUserData GetUserData()
    {
        return GDEDataExtensions.TryGetCustom<GDEUserData>("user");
    }
}
