// Stand-in for the MasterAudio sound plug-in (DarkTonic.MasterAudio): it plays nothing, but writes
// each sound's name to the console and keeps the names played, in order.
using System;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
        public static readonly List<string> played = new List<string>();

        public static void PlaySound(string soundName)
        {
            Console.WriteLine("MasterAudio plays " + soundName);
            played.Add(soundName);
        }
    }
}
