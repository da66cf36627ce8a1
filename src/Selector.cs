using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the components of type targetTypeName under it, then has its conditions cull them.
/// </summary>
public class Selector : MonoBehaviour
{
    public string targetTypeName;
    public List<Component> results = new List<Component>();

    [ContextMenu("Select")]
    public void Select()
    {
        results = new List<Component>();
        foreach (Component component in GetComponentsInChildren<Component>())
        {
            if (component.GetType().Name == targetTypeName)
            {
                results.Add(component);
            }
        }
        foreach (SelectorCondition condition in GetComponents<SelectorCondition>())
        {
            condition.CullResult();
        }
    }
}
