using UnityEngine;

/// <summary>
/// A rule that drops some of its selector's results.
/// </summary>
public abstract class SelectorCondition : MonoBehaviour
{
    public Selector targetSelector;

    public virtual void Reset()
    {
        targetSelector = GetComponent<Selector>();
    }

    public abstract void CullResult();
}
