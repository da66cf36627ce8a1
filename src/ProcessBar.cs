using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a value from 0 to 1 as the fill of its image.
/// </summary>
public class ProcessBar : MonoBehaviour
{
    public Image fillImage;

    public void Fill(float value)
    {
        fillImage.fillAmount = value;
    }
}
