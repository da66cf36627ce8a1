// Stand-in for the UI tween widget plug-in (eeGames.Widget): no animation, it keeps whether each
// named panel is shown.
using System.Collections.Generic;

namespace eeGames.Widget
{
    public static class UITween
    {
        private static readonly Dictionary<string, bool> shown = new Dictionary<string, bool>();

        public static void SetTweenHide(string tweenName)
        {
            shown[tweenName] = false;
        }

        public static void ShowTween(string tweenName)
        {
            shown[tweenName] = true;
        }

        public static void HideTween(string tweenName)
        {
            shown[tweenName] = false;
        }

        public static bool IsShown(string tweenName)
        {
            bool isShown;
            return shown.TryGetValue(tweenName, out isShown) && isShown;
        }
    }
}
