/*
 * Swipe block that shows one character's store icon, looked up in shop category 3 by the ID passed
 * to SetParameters.
 */
using UnityEngine;

public class clSWBRunner : clSwipeControlBlock {

    private const int cCategoryCharacter = 3;

    public int characterID;
    public SpriteRenderer character;

    public void SetParameters(int charID)
    {
        characterID = charID;

        // UPDATE CHARACTER SPRITE
        string charSpriteName = clGameRefs.pShop.mGetProductImage(cCategoryCharacter, characterID);
        // Resources.Load returns null when no sprite exists at that path, which leaves the
        // renderer empty.
        character.sprite = Resources.Load<Sprite>("MenuSystem/Sprites/StoreIcons/" + charSpriteName);
    }
}
