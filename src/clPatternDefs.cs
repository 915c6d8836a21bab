using System;
using System.Collections.Generic;

[Serializable]
public class clPatternDefs {

    /// <summary>
    /// Save path for the pattern file; unlike the load path below, it keeps the leading folder and
    /// the file extension.
    /// </summary>
    public static readonly String cPATH_FILE_SAVE = "/Resources/Data/PatternDefs.bytes";
    public static readonly String cPATH_FILE_LOAD = "Data/PatternDefs";

    /// <summary>
    /// Each category holds four patterns, one per difficulty index 0 to 3; the add methods use a
    /// pattern's pDifficulty directly as the index into these arrays.
    /// </summary>
    public clPatternBase.clPattern[] pTutorial = new clPatternBase.clPattern[4];
    public clPatternBase.clPattern[] pRun = new clPatternBase.clPattern[4];
    public clPatternBase.clPattern[] pAttack = new clPatternBase.clPattern[4];
    public clPatternBase.clPattern[] pHunter = new clPatternBase.clPattern[4];
    public clPatternBase.clPattern[] pSpecial = new clPatternBase.clPattern[4];
    public clPatternBase.clPattern[] pCustom = new clPatternBase.clPattern[4];

    /// <summary>
    /// Fills every slot of all six categories with a pattern whose pDifficulty equals its index and
    /// whose entry list is empty, so the add methods can index and append without null checks.
    /// </summary>
    public clPatternDefs() {
        for (Int32 i = 0; i < 4; ++i) {
            //Tutorial
            this.pTutorial[i] = new clPatternBase.clPattern();
            this.pTutorial[i].pDifficulty = i;
            this.pTutorial[i].pPattern = new List<clPatternBase.clPatternEntry>();
            //Run
            this.pRun[i] = new clPatternBase.clPattern();
            this.pRun[i].pDifficulty = i;
            this.pRun[i].pPattern = new List<clPatternBase.clPatternEntry>();
            //Attack
            this.pAttack[i] = new clPatternBase.clPattern();
            this.pAttack[i].pDifficulty = i;
            this.pAttack[i].pPattern = new List<clPatternBase.clPatternEntry>();
            //Special
            this.pSpecial[i] = new clPatternBase.clPattern();
            this.pSpecial[i].pDifficulty = i;
            this.pSpecial[i].pPattern = new List<clPatternBase.clPatternEntry>();
            //Hunter
            this.pHunter[i] = new clPatternBase.clPattern();
            this.pHunter[i].pDifficulty = i;
            this.pHunter[i].pPattern = new List<clPatternBase.clPatternEntry>();
            //Custom
            this.pCustom[i] = new clPatternBase.clPattern();
            this.pCustom[i].pDifficulty = i;
            this.pCustom[i].pPattern = new List<clPatternBase.clPatternEntry>();
        }
    }

    /// <summary>
    /// Copies the element's values into a new entry and appends it to the last pattern entry of the
    /// chosen difficulty. Position and scale are rebuilt as new clVector3 values from x, y and z. A
    /// pDifficulty outside 0 to 3 throws an index exception. For example, with difficulty 2 holding
    /// three entries, the element goes into entry index 2.
    /// </summary>
    public void mAddElementEntry(ref clPatternBase.clPattern[] aPType, clPatternBase.stPatternParam aPattern, clPatternBase.stElementParam aElement) {
        clPatternBase.clElementEntry lElement = new clPatternBase.clElementEntry();
        lElement.pType = aElement.pType;
        lElement.pID = aElement.pID;
        lElement.pPosition = new clPatternBase.clVector3(aElement.pPosition.x,aElement.pPosition.y,aElement.pPosition.z);
        lElement.pScale = new clPatternBase.clVector3(aElement.pScale.x,aElement.pScale.y,aElement.pScale.z);
        lElement.pAngleZ = aElement.pAngleZ;
        lElement.pBehavior = aElement.pBehavior;
        lElement.pShader = aElement.pShader;

        // When no pattern entry exists yet, one is created from this pattern's wall flag and
        // scheme, so the element always has an entry to join.
        if(aPType[aPattern.pDifficulty].pPattern.Count == 0) {
            mAddPatternEntry(ref aPType,aPattern);
        }
        // Elements always attach to the newest entry, so entries must be added before the elements
        // that belong to them.
        Int32 lLastPatternEntry = aPType[aPattern.pDifficulty].pPattern.Count-1;
        aPType[aPattern.pDifficulty].pPattern[lLastPatternEntry].pElement.Add(lElement);
    }
    /// <summary>
    /// Routes by pAction, where 1 is Tutorial, 2 Run, 3 Attack, 4 Special, 5 Hunter and 6 Custom;
    /// any other value adds nothing. Special and Hunter come in a different order here than in the
    /// field declarations.
    /// </summary>
    public void mAddElement(clPatternBase.stPatternParam aPattern, clPatternBase.stElementParam aElement) {
        switch(aPattern.pAction) {
            //Tutorial
            case(1): {
                mAddElementEntry(ref pTutorial,aPattern,aElement);
            } break;
            //Run
            case(2): {
                mAddElementEntry(ref pRun,aPattern,aElement);
            } break;
            //Attack
            case(3): {
                mAddElementEntry(ref pAttack,aPattern,aElement);
            } break;
            //Special
            case(4): {
                mAddElementEntry(ref pSpecial,aPattern,aElement);
            } break;
            //Hunter
            case(5): {
                mAddElementEntry(ref pHunter,aPattern,aElement);
            } break;
            //Custom
            case(6): {
                mAddElementEntry(ref pCustom,aPattern,aElement);
            } break;
        }
    }

    /// <summary>
    /// Builds an entry with an empty name, the given wall flag and scheme, and no elements. It is
    /// appended at the end, which makes it the target of later element additions for that
    /// difficulty.
    /// </summary>
    private void mAddPatternEntry(ref clPatternBase.clPattern[] aPType, clPatternBase.stPatternParam aPattern) {
        clPatternBase.clPatternEntry lPattern = new clPatternBase.clPatternEntry();
        lPattern.pName = String.Empty;
        lPattern.pAllowWalls = aPattern.pAllowWalls;
        lPattern.pScheme = aPattern.pScheme;
        lPattern.pElement = new List<clPatternBase.clElementEntry>();
        aPType[aPattern.pDifficulty].pPattern.Add(lPattern);
    }
    /// <summary>
    /// Uses the same action routing as mAddElement. Call this first, then mAddElement once per
    /// element, to build one complete pattern entry.
    /// </summary>
    public void mAddPattern(clPatternBase.stPatternParam aPattern) {
        switch(aPattern.pAction) {
            //Tutorial
            case(1): {
                mAddPatternEntry(ref pTutorial,aPattern);
            } break;
            //Run
            case(2): {
                mAddPatternEntry(ref pRun,aPattern);
            } break;
            //Attack
            case(3): {
                mAddPatternEntry(ref pAttack,aPattern);
            } break;
            //Special
            case(4): {
                mAddPatternEntry(ref pSpecial,aPattern);
            } break;
            //Hunter
            case(5): {
                mAddPatternEntry(ref pHunter,aPattern);
            } break;
            //Custom
            case(6): {
                mAddPatternEntry(ref pCustom,aPattern);
            } break;
        }
    }
}
