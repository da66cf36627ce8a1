using UnityEngine;

/// <summary>
/// Marks a road tile's check point.
/// </summary>
public class SavemeCheckPoints : MonoBehaviour
{
}
