/*
 * Drives up to three progress bars for one property. Current, target and max values are each
 * divided by fullValue before filling, and each longer overload calls the shorter one, so the
 * current bar is always filled first. The static overloads apply the same values to every
 * displayer in an array and return early on a null or empty array.
 */
using UnityEngine;

public class PropertyDisplayer : MonoBehaviour
{
    public ProcessBar max;
    public ProcessBar target;
    public ProcessBar current;
    public float fullValue = 1f;
    public float currentValue = -1f;
    public float targetValue = -1f;
    public float maxValue = -1f;

    public void Fill(float currentValue) {
        this.currentValue = currentValue;
        // With fullValue 200 and currentValue 50, the bar gets 0.25. Only currentValue is stored
        // here; target and max reach their bars without being kept in the fields.
        Fill(current, currentValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue) {
        Fill(currentValue);
        Fill(target, targetValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue, float maxValue) {
        Fill(currentValue, targetValue);
        Fill(max, maxValue / fullValue);
    }

    private void Fill(ProcessBar bar, float value) {
        // Bars left unassigned are skipped.
        if (bar != null)
        {
            bar.Fill(value);
        }
        
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue) {
        if (displayer == null || displayer.Length == 0) return;
        for (int i = 0; i < displayer.Length; i++) {
            displayer[i].Fill(currentValue);
        }
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue) {
        if (displayer == null || displayer.Length == 0) return;
        for (int i = 0; i < displayer.Length; i++) {
            displayer[i].Fill(currentValue, targetValue);
        }
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue, float maxValue) {
        if (displayer == null || displayer.Length == 0) return;
        for (int i = 0; i < displayer.Length; i++) {
            displayer[i].Fill(currentValue, targetValue, maxValue);
        }
    }
}
