/*
 * On character impact, hazard type 0 plays a bone-crackle sound and fires the BoneSlam particle at
 * an offset from the hit point. Its defaults force behaviour 0 whatever is requested.
 */
using UnityEngine;

public class clHazard_000 : clHazard
{
    // ================================================================
    // Static Reference
    // ================================================================

    private readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3( 0.8f, 0.8f, -1.0f );

    // ================================================================
    // Character Impact
    // ================================================================

    public override void mCharacterImpact( Vector3 aPosition, bool aImmunity )
    {
        // Vector3 is a value type, so only the local copy moves; an impact at (0, 0, 0) fires at
        // (0.8, 0.8, -1.0), unrotated.
        aPosition += cPARTICLE_OFFSET_POSITION;
        mPlaySound( clGameDefs.cSOUND_IMPACT_BONECRACKLE );
        mFireParticle( "BoneSlam", aPosition, transform.rotation, false, false );
    }

    // ================================================================
    // Defaults
    // ================================================================

    public override void mDefaults( int aType, int aID, int aBehavior, int aHUE )
    {
        pType = aType;
        pID = aID;
        // aBehavior is ignored; 0 selects Null in behaviour row 0.
        pBehavior = 0;
        pHUE = aHUE;
        mSetShader();
    }
   
}
