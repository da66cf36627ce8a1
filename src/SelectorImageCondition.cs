/*
 * Filters a selector's result list of components by the sprite each Image shows. CullResult first
 * drops null entries, then removes results showing any excluded sprite, then, if expected sprites
 * are listed, removes results whose sprite is not among them. Each pass edits
 * targetSelector.results in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using ExtensityMethodLibrary;

public class SelectorImageCondition : SelectorCondition
{
    public bool requireBestFit;
    public bool requireNoBestFit;

    public List<Sprite> exceptSprites = new List<Sprite>();
    public List<Sprite> expectSprites = new List<Sprite>();

    private void CullBestOption()
    {

        if (requireBestFit && requireNoBestFit)
            return;

        for (var i = 0; i < targetSelector.results.Count; ++i)
        {
            if (targetSelector.results[i] == null || !(targetSelector.results[i] is Text))
                continue;

            var text = targetSelector.results[i] as Text;
            if (requireBestFit && !text.resizeTextForBestFit || requireNoBestFit && text.resizeTextForBestFit)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    public override void Reset()
    {
        base.Reset();
        // After the base reset, the selector is pointed at Image components, the type the sprite
        // passes cast each result to.
        targetSelector.targetTypeName = "Image";
    }
         
    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (targetSelector == null)
            return;

        ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);

        for (var i = 0; i < exceptSprites.Count; ++i)
            CullObjectByExceptSprite(exceptSprites[i]);

        // An empty expect list skips this pass, so it places no restriction instead of removing
        // every result.
        if (expectSprites.Count > 0)
            CullObjectByExpectSprite(expectSprites);
    }

    private void CullObjectByExceptSprite(Sprite exceptSprite)
    {
        for (var i = 0; i < targetSelector.results.Count; ++i)
        {

            if ((targetSelector.results[i] as Image).sprite == exceptSprite)
            {
                targetSelector.results.RemoveAt(i);
                // Step back so the element shifted into slot i by RemoveAt is still checked;
                // removing index 2 of 5 moves the old index 3 to 2.
                i--;
            }
        }
    }

    private void CullObjectByExpectSprite(List<Sprite> expectSpriteList)
    {
        for (var i = 0; i < targetSelector.results.Count; ++i)
        {

            var image = targetSelector.results[i] as Image;

            // isMatch stays true only when the sprite equals none of the expected sprites, and
            // such a result is removed.
            var isMatch = true;
            for (var j = 0; j < expectSpriteList.Count; ++j)
            {
                if (image.sprite == expectSpriteList[j])
                {
                    isMatch = false;
                    break;
                }
            }

            if (isMatch)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
}
