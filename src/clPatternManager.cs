/*
 * Picks which pattern of elements comes next and hands it out one element at a time. Awake and
 * mReset build, for each action and difficulty, an order array over the serialized pattern
 * definitions. Whenever pEnabled is false, mProcess moves the action state (Tutorial, Run, Attack,
 * Special, Hunter, Custom) forward using distance counters and hunter state. It then picks the
 * next pattern through mSetPatternAction and mGetPattern and places it at an offset from the
 * latest platform marker. mNextEntry steps through the elements and clears pEnabled after the last
 * one, so the next mProcess picks again, while the mChangePattern methods jump straight to fixed
 * patterns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class clPatternManager : MonoBehaviour
{
    //======================================================================================================================
    // CONSTANTS
    //======================================================================================================================

    //
    private const bool  cPATTERN_TEST			        = false;
    /// <summary>
    /// Horizontal gap added to the current marker's x to get the next pattern's x offset.
    /// </summary>
    private const float cPATTERN_GAP                    = 24.0f;

    //
    private const bool  cPATTERN_DEBUG			        = false;
    /// <summary>
    /// Run distance between difficulty steps; each step moves pDistances.pDifficulty.pTarget
    /// forward by this amount.
    /// </summary>
    private const float cPATTERN_CHANGE_DIFFICULTY_DISTANCE   = 60.0f;
    /// <summary>
    /// Run distance after which a Run pattern hands over to an Attack pattern while the hunter is
    /// alive.
    /// </summary>
    private const float cPATTERN_CHANGE_ATTACK_DISTANCE = 500.0f;

    //
    private const float cPATTERN_GAP_HEIGHT_MIN         = -0.6f;
    /// <summary>
    /// Bounds of the random vertical jitter added to the offset before it is truncated to whole
    /// units.
    /// </summary>
    private const float cPATTERN_GAP_HEIGHT_MAX         =  0.6f;

    //======================================================================================================================
    // PUBLIC VARIABLES
    //======================================================================================================================

    public bool pEnabled;
    /// <summary>
    /// Loaded definitions, indexed first by difficulty (0 to 3) and then by pattern entry for each
    /// action.
    /// </summary>
    private clPatternDefs pPatternDefs;
    /// <summary>
    /// Definitions used only by mTest; only mLoadPatternTestDef assigns this field.
    /// </summary>
    private clPatternTest pPatternTestDef; 

    //
    public stPatternAction pAction;
    public clPatternBase.enPatternDifficulty pDifficulty;
    public clPatternBase.clPatternEntry pPattern;
    public clPatternBase.clElementEntry pElement;
    /// <summary>
    /// Whole-unit position of the current pattern, taken from the marker x plus cPATTERN_GAP and
    /// the marker y with jitter.
    /// </summary>
    public Vector2 pOffset;
    /// <summary>
    /// Platform positions reported through mSetMarkers; pCurrent drives where mProcess places the
    /// next pattern.
    /// </summary>
    public stMarkers pMarkers;

    //
    private stPatternCtrl pPatternCtrl;
    /// <summary>
    /// Per-action order arrays built by mPatternMixer, whose entries are indices into the matching
    /// difficulty's pattern list.
    /// </summary>
    private stPatterns pPatterns;
    /// <summary>
    /// Scheme of the last pattern picked, which mGetPattern reads to avoid repeating scheme 2 or 3
    /// on consecutive Run picks.
    /// </summary>
    private int pPatternScheme;

    //    
    public bool pOverride;
    /// <summary>
    /// Set together with pOverride by mChangePatternAttackIndex, and reset by mNextEntry when a
    /// pattern ends.
    /// </summary>
    public Vector3 pNewPos;

    //    
    private stDistances pDistances;
    /// <summary>
    /// Name and x position of the latest picked pattern and the name of the one before, kept for
    /// on-screen display.
    /// </summary>
    private stScreenDebug pScreenDebug;

    //======================================================================================================================
    // STRUCTS START HERE
    //======================================================================================================================

    //----------------------------------------------------------------------------------------------------------------------
    public struct stMarkers
    {
        /// <summary>
        /// Latest position passed to mSetMarkers; a value of Vector2.zero makes mProcess and mTest
        /// keep the previous offset.
        /// </summary>
        public Vector2 pCurrent;
        /// <summary>
        /// Positions from platform IDs 0 and 1; slots that fall behind the camera's left edge are
        /// reused.
        /// </summary>
        public List<Vector2> pStart;
        public List<Vector2> pEnd;
        
        /// <summary>
        /// Fresh lists are assigned rather than cleared, so this also makes the lists usable on the
        /// first call from Awake.
        /// </summary>
        public void mReset()
        {
            pCurrent = Vector2.zero;
            pStart = new List<Vector2>();
            pEnd = new List<Vector2>();
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stDiffEntry
    {
        /// <summary>
        /// One order array per difficulty; mGetPattern reads element pIndex of the array that
        /// matches pDifficulty.
        /// </summary>
        public int[] pMonkey;
        public int[] pEasy;
        public int[] pMedium;
        public int[] pHard;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stDistance
    {
        /// <summary>
        /// A counter compared against pTarget by distance; pCurrent is copied from the game's run
        /// distance before each pick.
        /// </summary>
        public bool pEnabled;
        public float pCurrent;
        public float pTarget;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stDistances
    {
        public stDistance pAttack;
        public stDistance pDifficulty;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stIndexes
    {
        public int pDifficulty;
        public int pPattern;
        public int pElement;
        
        //
        public int pTutorial;
        public int pRun;
        public int pAttack;
        public int pSpecial;
        public int pHunter;
        public int pCustom;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stPatternAction
    {
        public clPatternBase.enPatternAction pPrevious;
        public clPatternBase.enPatternAction pCurrent;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stPatternCtrl
    {
        /// <summary>
        /// Position within the order array of the last pick, not the pattern entry index itself.
        /// </summary>
        public int pPattern;
        public int pElement;
        
        //
        public stPatternInfo pTutorial;
        public stPatternInfo pRun;
        public stPatternInfo pAttack;
        public stPatternInfo pSpecial;
        public stPatternInfo pHunter;
        public stPatternInfo pCustom;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stPatternInfo
    {
        /// <summary>
        /// Difficulty index 0 to 3 that selects both the order array and the definition array.
        /// </summary>
        public int pDifficulty;
        /// <summary>
        /// Position in the order array for the next pick; it wraps to 0 after the last position.
        /// </summary>
        public int pIndex;
    }     
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stPatterns
    {
        public stDiffEntry pRun;
        public stDiffEntry pAttack;
        public stDiffEntry pSpecial;
        public stDiffEntry pHunter;
        public stDiffEntry pCustom;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public struct stScreenDebug
    {
        public string pPrevious;
        public string pCurrent;
        public float pPosX;
    }
    
    //======================================================================================================================
    // PRIVATE FUNCTIONS START HERE
    //======================================================================================================================

    private void mSavePatternDefs()
    {
        // The serialized definitions are written under the project data folder, replacing any
        // existing file because FileMode.Create is used.
        string lPath = Application.dataPath + clPatternDefs.cPATH_FILE_SAVE;
        
        FileStream lFileStream = new FileStream (lPath, FileMode.Create, FileAccess.Write, FileShare.Write);
		BinaryFormatter lBinaryFormatter = new BinaryFormatter ();
		lBinaryFormatter.Serialize (lFileStream, pPatternDefs);
		lFileStream.Close();
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    private void mSavePatternTestDef()
    {
        string lPath = Application.dataPath + clPatternTest.cPATH_FILE_SAVE;
        
        FileStream lFileStream = new FileStream (lPath, FileMode.Create, FileAccess.Write, FileShare.Write);
		BinaryFormatter lBinaryFormatter = new BinaryFormatter ();
		lBinaryFormatter.Serialize (lFileStream, pPatternTestDef);
		lFileStream.Close();
    }    
    
    //----------------------------------------------------------------------------------------------------------------------
    private void mLoadPatternDefs()
    {
        // Resources.Load takes a path relative to a Resources folder without the file extension;
        // if the asset is missing, lText is null and reading bytes throws.
        TextAsset lText = Resources.Load (clPatternDefs.cPATH_FILE_LOAD) as TextAsset;
        Stream lStream = new MemoryStream (lText.bytes);
		BinaryFormatter lBinaryFormatter = new BinaryFormatter ();
        pPatternDefs = (clPatternDefs) lBinaryFormatter.Deserialize (lStream);
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    private void mLoadPatternTestDef()
    {
        TextAsset lText = Resources.Load (clPatternTest.cPATH_FILE_LOAD) as TextAsset;
        Stream lStream = new MemoryStream (lText.bytes);
		BinaryFormatter lBinaryFormatter = new BinaryFormatter ();
        pPatternTestDef = (clPatternTest) lBinaryFormatter.Deserialize (lStream);
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    private void mGeneratePatternDefs()
    {
    }
    
    //======================================================================================================================
    // PUBLIC FUNCTIONS START HERE
    //======================================================================================================================

    //----------------------------------------------------------------------------------------------------------------------
    private void Awake()
    {
        //
        pMarkers.mReset();
        pScreenDebug = new stScreenDebug();
        
        //
        pAction.pPrevious = clPatternBase.enPatternAction.Null;
        pAction.pCurrent = clPatternBase.enPatternAction.Run;        
        pDifficulty = clPatternBase.enPatternDifficulty.Monkey;
        
        //
        mSetStartingIndexes();
        // Definitions must load before mPatternMixer, because the order arrays are sized from
        // their pattern counts.
        mLoadPatternDefinitions();
        mPatternMixer();
        
        //
        pDistances.pDifficulty.pEnabled = true;
        // Counters start at distance zero, so the first difficulty step comes after 60 units and
        // the first attack after 500.
        pDistances.pDifficulty.pCurrent = 0;
        pDistances.pDifficulty.pTarget = cPATTERN_CHANGE_DIFFICULTY_DISTANCE;
        pDistances.pAttack.pEnabled = true;
        pDistances.pAttack.pCurrent = 0;
        pDistances.pAttack.pTarget = cPATTERN_CHANGE_ATTACK_DISTANCE;
        
        //
        pEnabled = false;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mRevive()
    {
        //
        pMarkers.mReset();
        // Markers are cleared here, so the next mProcess skips its transition switch and goes
        // straight to the Custom pick set up by mChangePatternCurrent2Revive.
        pOffset = Vector2.zero;
        
        //
        mChangePatternCurrent2Revive ();

        //
        pDistances.pDifficulty.pEnabled = true;
        // Both counters start again from the current run distance after a revive, so the next
        // difficulty step and attack come a full distance later.
        pDistances.pDifficulty.pCurrent = clGameData.pDistance.pCurrent;
        pDistances.pDifficulty.pTarget = pDistances.pDifficulty.pCurrent + cPATTERN_CHANGE_DIFFICULTY_DISTANCE;
        pDistances.pAttack.pEnabled = true;
        pDistances.pAttack.pCurrent = clGameData.pDistance.pCurrent;
        pDistances.pAttack.pTarget = pDistances.pAttack.pCurrent + cPATTERN_CHANGE_ATTACK_DISTANCE;

        //
        pOverride = false;
        pNewPos = Vector2.zero;        
        pEnabled = false;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mReset()
    {
        //
        pPatterns = new stPatterns();
        
        //
        pMarkers.mReset();
        // Definitions are not reloaded here; only the order arrays are rebuilt, with fresh
        // shuffles for Run, Attack and Hunter.
        pOffset = Vector2.zero;
        
        //
        pAction.pPrevious = clPatternBase.enPatternAction.Null;
        pAction.pCurrent = clPatternBase.enPatternAction.Run;        
        pDifficulty = clPatternBase.enPatternDifficulty.Monkey;
        
        //
        mSetStartingIndexes();
        mPatternMixer();
        
        //
        pDistances.pDifficulty.pEnabled = true;
        pDistances.pDifficulty.pCurrent = 0;
        pDistances.pDifficulty.pTarget = cPATTERN_CHANGE_DIFFICULTY_DISTANCE;
        pDistances.pAttack.pEnabled = true;
        pDistances.pAttack.pCurrent = 0;
        pDistances.pAttack.pTarget = cPATTERN_CHANGE_ATTACK_DISTANCE;
        
        //
        pOverride = false;
        pNewPos = Vector2.zero;        
        pEnabled = false;
    }

    //-------------------------------------------------------------------------------    
    private void mLoadPatternDefinitions()
    {
        mLoadPatternDefs();
    }

    //----------------------------------------------------------------------------------------------------------------------
    private void mPatternDebug()
    {
    }    
    
    //======================================================================================================================
    // PRIVATE FUNCTIONS START HERE
    //======================================================================================================================    
    
    //-------------------------------------------------------------------------------
    private void mPatternSequencer( int aSize, int aDifficulty, out int[] aPattern )
    {
        //
        aPattern = new int[aSize];
        
        //
        if ( aSize > 1)
        {
            // Builds the identity order 0..aSize-1; a size of 1 still gives [0] from the default
            // array value, and a size of 0 gives an empty array.
            for ( int i = 0; i < aSize; i++ )
            {
                aPattern[i] = i;
            }
        }
    }

    //-------------------------------------------------------------------------------
    private void mPatternMixer( int aSize, int aDifficulty, out int[] aPattern )
    {
        //
        aPattern = new int[aSize];
        
        //
        if ( aSize > 1 )
        {
            // lEI is the next slot to fill and lRI is the random position drawn from the indices
            // still unused.
            int lEI = 0;
            int lRI = 0;
    
            List<int> lList1 = new List<int>();
    
            for ( int i = 0; i < aSize; i++ )
            {
                lList1.Add( i );
            }
            
           // The seed goes to Unity's shared random generator, so it also changes the sequence
           // that later Random.Range calls produce.
           UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
    
            while ( lList1.Count > 0 )
            {
                // Each draw removes one index, so every index appears exactly once; for size 3,
                // drawing positions 1, 0, 0 from [0,1,2] gives [1,0,2].
                lRI = UnityEngine.Random.Range( 0, lList1.Count );
    
                aPattern[ lEI ] = lList1[ lRI ];
    
                lEI++;
                
                lList1.RemoveAt( lRI );
            }
        }
    }        
    
    //-------------------------------------------------------------------------------
    private void mPatternMixer()
    {
        // Without definitions the order arrays stay null.
        if ( pPatternDefs != null )
        {
            //
            int lD0 = 0;
            // Difficulty indices shared by the definition arrays and the Monkey, Easy, Medium and
            // Hard order arrays.
            int lD1 = 1;
            int lD2 = 2;
            int lD3 = 3;
    
            //
            mPatternMixer( pPatternDefs.pRun[ lD0 ].pPattern.Count,     lD0, out pPatterns.pRun.pMonkey );
            mPatternMixer( pPatternDefs.pRun[ lD1 ].pPattern.Count,     lD1, out pPatterns.pRun.pEasy );
            mPatternMixer( pPatternDefs.pRun[ lD2 ].pPattern.Count,     lD2, out pPatterns.pRun.pMedium );
            mPatternMixer( pPatternDefs.pRun[ lD3 ].pPattern.Count,     lD3, out pPatterns.pRun.pHard );

            //
            mPatternMixer( pPatternDefs.pAttack[ lD0 ].pPattern.Count,  lD0, out pPatterns.pAttack.pMonkey );
            mPatternMixer( pPatternDefs.pAttack[ lD1 ].pPattern.Count,  lD1, out pPatterns.pAttack.pEasy );
            mPatternMixer( pPatternDefs.pAttack[ lD2 ].pPattern.Count,  lD2, out pPatterns.pAttack.pMedium );
            mPatternMixer( pPatternDefs.pAttack[ lD3 ].pPattern.Count,  lD3, out pPatterns.pAttack.pHard );

            //
            mPatternSequencer( pPatternDefs.pSpecial[ lD0 ].pPattern.Count,     lD0, out pPatterns.pSpecial.pMonkey );
            // Special orders, like the Monkey one just above, are plain ascending sequences, so
            // Special patterns come in definition order.
            mPatternSequencer( pPatternDefs.pSpecial[ lD1 ].pPattern.Count,     lD1, out pPatterns.pSpecial.pEasy );
            mPatternSequencer( pPatternDefs.pSpecial[ lD2 ].pPattern.Count,     lD2, out pPatterns.pSpecial.pMedium );
            mPatternSequencer( pPatternDefs.pSpecial[ lD3 ].pPattern.Count,     lD3, out pPatterns.pSpecial.pHard );

            //
            mPatternMixer( pPatternDefs.pHunter[ lD0 ].pPattern.Count,  lD0, out pPatterns.pHunter.pMonkey );
            mPatternMixer( pPatternDefs.pHunter[ lD1 ].pPattern.Count,  lD1, out pPatterns.pHunter.pEasy );
            mPatternMixer( pPatternDefs.pHunter[ lD2 ].pPattern.Count,  lD2, out pPatterns.pHunter.pMedium );
            mPatternMixer( pPatternDefs.pHunter[ lD3 ].pPattern.Count,  lD3, out pPatterns.pHunter.pHard );

            //
            mPatternSequencer( pPatternDefs.pCustom[ lD0 ].pPattern.Count, lD0, out pPatterns.pCustom.pMonkey );
            
            
            // Only a Monkey order is built for Custom, which matches its starting difficulty of 0.
            // This loop swaps entry 0 into the first slot of the shuffled Run Monkey order, so the
            // first Run pick is always entry 0. For example, [3,0,2,1] becomes [0,3,2,1], and an
            // array that already starts with 0 is left as it is.
            for ( int i = 0; i < pPatterns.pRun.pMonkey.Length; i++ )
            {
                if ( i > 0 )
                {
                    if ( pPatterns.pRun.pMonkey[ i ] == 0 )
                    {
                        pPatterns.pRun.pMonkey[ i ] = pPatterns.pRun.pMonkey[ 0 ];
                        pPatterns.pRun.pMonkey[ 0 ] = 0;
                        break;
                    }
                }
            }            
        }
    }

    //-------------------------------------------------------------------------------
    private void mSetStartingIndexes()
    {
        //
        pPatternCtrl.pPattern          = 0;
        pPatternCtrl.pElement          = 0;

        //
        pPatternCtrl.pTutorial.pDifficulty  = 1;
        pPatternCtrl.pTutorial.pIndex       = 0;
        
        // Run and Custom start at difficulty 0, while Tutorial, Attack, Special and Hunter start
        // at difficulty 1.
        pPatternCtrl.pRun.pDifficulty       = 0;
        pPatternCtrl.pRun.pIndex            = 0;

        pPatternCtrl.pAttack.pDifficulty    = 1;
        pPatternCtrl.pAttack.pIndex         = 0;

        pPatternCtrl.pSpecial.pDifficulty   = 1;

        pPatternCtrl.pHunter.pDifficulty    = 1;
        pPatternCtrl.pHunter.pIndex         = 0;
        
        pPatternCtrl.pCustom.pDifficulty    = 0;
        pPatternCtrl.pCustom.pIndex         = 0;
    }
    
    //-------------------------------------------------------------------------------
    public void mEnabled( bool aEnable )
    {
        //
        pEnabled = aEnable;
    }
    
    //-------------------------------------------------------------------------------
    public void mTest()
    {
        // Cycles through the test definitions instead of the normal state machine. A new pattern
        // is chosen only while pEnabled is false, but pElement is refreshed on every call.
        if ( pPatternTestDef != null )
        {
            if ( !pEnabled )
            {
                // Once a marker exists, the offset follows it and test pattern 1 is used; before
                // that, pattern 0 is used.
                if ( pMarkers.pCurrent != Vector2.zero )
                {
                    //
                    pOffset = new Vector2(pMarkers.pCurrent.x + cPATTERN_GAP, pMarkers.pCurrent.y );
                    pOffset.x = (int)pOffset.x;
                    pOffset.y = (int)pOffset.y;
                    
                    //
                    pPatternCtrl.pPattern = 1;
                }
                
                //
                pPatternCtrl.pPattern = (pPatternCtrl.pPattern == 0) ? 0 : 1;
                // pPattern is forced to 0 or 1, so only the first two test patterns are ever
                // chosen.
                pPatternCtrl.pElement = 0;

                //
                pPattern = pPatternTestDef.pPattern[pPatternCtrl.pPattern];
                
                //
                pEnabled = true;
            }
    
            pElement = pPattern.pElement[ pPatternCtrl.pElement ];
            
        }
        else
        {
            Debug.Log( "Error::PatternManager = Debug is Enabled, but Object is Null" );
        }
    }
    
    //-------------------------------------------------------------------------------
    private void mSetDifficulty( ref stPatternInfo aPatternInfo )
    {
        // Moves one difficulty up from 0 to 3 and restarts the order position; at 3 nothing
        // changes.
        switch ( aPatternInfo.pDifficulty )
        {
            case 0: aPatternInfo.pDifficulty = 1; aPatternInfo.pIndex = 0; break;
            case 1: aPatternInfo.pDifficulty = 2; aPatternInfo.pIndex = 0; break;
            case 2: aPatternInfo.pDifficulty = 3; aPatternInfo.pIndex = 0; break;
            case 3: break;
        }
    }
    
    //-------------------------------------------------------------------------------
    private void mSetDifficulty()
    {
        // Only Run picks call this. Each call raises the difficulty by at most one step, however
        // far the distance is past the target.
        if ( pDistances.pDifficulty.pEnabled )
        {
            // For example, with a target of 60 and a distance of 61, difficulty 0 becomes the next
            // level and the target becomes 120.
            if ( pDistances.pDifficulty.pCurrent > pDistances.pDifficulty.pTarget )
            {
                switch( pPatternCtrl.pRun.pDifficulty )
                {
            		// The integer value of the new enum becomes the Run order index, and pIndex
            		// restarts so the new difficulty begins at its first order slot.
            		case 0: pDistances.pDifficulty.pTarget += cPATTERN_CHANGE_DIFFICULTY_DISTANCE; pDifficulty = clPatternBase.enPatternDifficulty.Easy;   pPatternCtrl.pRun.pDifficulty = (int) pDifficulty; pPatternCtrl.pRun.pIndex = 0; break;
            		case 1: pDistances.pDifficulty.pTarget += cPATTERN_CHANGE_DIFFICULTY_DISTANCE; pDifficulty = clPatternBase.enPatternDifficulty.Medium; pPatternCtrl.pRun.pDifficulty = (int) pDifficulty; pPatternCtrl.pRun.pIndex = 0; break;
            		case 2: pDistances.pDifficulty.pTarget += cPATTERN_CHANGE_DIFFICULTY_DISTANCE; pDifficulty = clPatternBase.enPatternDifficulty.Hard;   pPatternCtrl.pRun.pDifficulty = (int) pDifficulty; pPatternCtrl.pRun.pIndex = 0; break;
            		// At the top difficulty the counter is switched off, so later calls do
            		// nothing.
            		case 3: pDistances.pDifficulty.pEnabled = false; break;
                }
            }
        }
    }
    
    //-------------------------------------------------------------------------------
    public void mProcess()
    {
        //
        if ( pEnabled == false )
        {
            //
            if ( pMarkers.pCurrent != Vector2.zero )
            {
                //
                pOffset = new Vector2( pMarkers.pCurrent.x + cPATTERN_GAP, pMarkers.pCurrent.y );               
                
                //
                pDistances.pDifficulty.pCurrent = clGameData.pDistance.pCurrent;
                // Both counters follow the game's run distance, while their targets move only when
                // difficulty or attack thresholds are crossed.
                pDistances.pAttack.pCurrent = clGameData.pDistance.pCurrent;                

                // Picks the next action from the action whose pattern just ended. Actions other
                // than Hunter add random vertical jitter.
                switch( pAction.pCurrent )
                {
                    case clPatternBase.enPatternAction.Tutorial:
                    {
                        // The tutorial is followed by Run.
                        pOffset.y += UnityEngine.Random.Range( cPATTERN_GAP_HEIGHT_MIN, cPATTERN_GAP_HEIGHT_MAX );
                        pAction.pPrevious = clPatternBase.enPatternAction.Tutorial;
                        pAction.pCurrent = clPatternBase.enPatternAction.Run;
                            
                    } break;
                    
                    case clPatternBase.enPatternAction.Run:
                    {
                        // With y at 3.0, a jitter of +0.4 gives 3.4, which truncates to 3, while a
                        // jitter of -0.4 gives 2.6, which truncates to 2.
                        pOffset.y += UnityEngine.Random.Range( cPATTERN_GAP_HEIGHT_MIN, cPATTERN_GAP_HEIGHT_MAX );
                        pAction.pPrevious = clPatternBase.enPatternAction.Run;
                        pAction.pCurrent = clPatternBase.enPatternAction.Run;
                        
                        // Attack begins only once the attack distance is passed and the hunter is
                        // alive.
                        if ( (pDistances.pAttack.pCurrent > pDistances.pAttack.pTarget) && clGameData.pHunter.pAlive )
                        {
                            pAction.pCurrent = clPatternBase.enPatternAction.Attack;
                        }
                        
                        // This check runs after the attack check, so a dead hunter always leads to
                        // Hunter, even when an attack is due.
                        if ( !clGameData.pHunter.pAlive)
                        {
                            pAction.pCurrent = clPatternBase.enPatternAction.Hunter;
                        }
                        
                    } break;
                    
                    case clPatternBase.enPatternAction.Attack:
                    {
                        // pPrevious is set before the handover, and mChangePatternAttack2Custom
                        // then sets Attack as previous and Custom as current.
                        pOffset.y += UnityEngine.Random.Range( cPATTERN_GAP_HEIGHT_MIN, cPATTERN_GAP_HEIGHT_MAX );
                        pAction.pPrevious = clPatternBase.enPatternAction.Attack;
                        
                        // The Custom entry chosen here is picked again by the Custom branch of the
                        // pick switch below, through pCustom.pIndex 2.
                        mChangePatternAttack2Custom();
                        
                    } break;
                    
                    case clPatternBase.enPatternAction.Special:
                    {
                        pOffset.y += UnityEngine.Random.Range( cPATTERN_GAP_HEIGHT_MIN, cPATTERN_GAP_HEIGHT_MAX );
                        pAction.pPrevious = clPatternBase.enPatternAction.Special;
                        // Special goes back to Run while the hunter is alive and to Hunter
                        // otherwise.
                        pAction.pCurrent = (clGameData.pHunter.pAlive) ? clPatternBase.enPatternAction.Run : clPatternBase.enPatternAction.Hunter;
                        
                    } break;
                    
                    case clPatternBase.enPatternAction.Hunter:
                    {
                        // Hunter patterns keep the marker y with no jitter.
                        pOffset.y = pOffset.y;
                        pAction.pPrevious = clPatternBase.enPatternAction.Hunter;
                        pAction.pCurrent = clPatternBase.enPatternAction.Run;

                        // An attack that came due during the hunter pattern is pushed a full 500
                        // units ahead; for example, with the distance at 700 and the target at
                        // 500, the target becomes 1200.
                        if ( pDistances.pAttack.pCurrent > pDistances.pAttack.pTarget )
                        {
                            pDistances.pAttack.pTarget = pDistances.pAttack.pCurrent + cPATTERN_CHANGE_ATTACK_DISTANCE;
                        }                        
                        
                    } break;
                    
                    case clPatternBase.enPatternAction.Custom:
                    {
                        pOffset.y += UnityEngine.Random.Range( cPATTERN_GAP_HEIGHT_MIN, cPATTERN_GAP_HEIGHT_MAX );
                        // Custom normally leads back to Run. pPrevious is still the action before
                        // Custom at this point and is overwritten only at the end of this case.
                        pAction.pCurrent = clPatternBase.enPatternAction.Run;
                        
                        // After the Custom pattern that follows an Attack, a defeated hunter leads
                        // to Special.
                        if ( pAction.pPrevious == clPatternBase.enPatternAction.Attack )
                        {
                            if ( clGameData.pHunter.pDefeated )
                            {
                                pAction.pCurrent = clPatternBase.enPatternAction.Special;
                            }
                            else if ( pDistances.pAttack.pCurrent > pDistances.pAttack.pTarget )
                            {
                                // Otherwise an overdue attack is rescheduled 250 units ahead,
                                // which is half the usual interval; for example, with the distance
                                // at 900, the target becomes 1150.
                                pDistances.pAttack.pTarget = pDistances.pAttack.pCurrent + 250.0f;
                            }
                        }
                        pAction.pPrevious = clPatternBase.enPatternAction.Custom;
                        
                    } break;
                }    

                //
                pOffset.x = (int)pOffset.x;
                // The casts truncate toward zero, so 34.7 becomes 34 and -1.4 becomes -1.
                pOffset.y = (int)pOffset.y;
            }

            //
            switch ( pAction.pCurrent )
            {
                // The pick runs even when there is no marker, in which case the action is
                // unchanged and the previous offset is reused.
                case clPatternBase.enPatternAction.Tutorial:
                {
                    mSetPatternAction( ref pPatternDefs.pTutorial );
                    
                } break;
                
                case clPatternBase.enPatternAction.Run:
                {
                    // A difficulty step is checked first, so the Run pick already uses the new
                    // difficulty and its restarted order.
                    mSetDifficulty();
                    mSetPatternAction( ref pPatternDefs.pRun, ref pPatterns.pRun, ref pPatternCtrl.pRun );
                    
                } break;
                
                case clPatternBase.enPatternAction.Attack:
                {
                    mSetPatternAction( ref pPatternDefs.pAttack, ref pPatterns.pAttack, ref pPatternCtrl.pAttack );

                } break;
                
                case clPatternBase.enPatternAction.Special:
                {
                    mSetPatternAction( ref pPatternDefs.pSpecial, ref pPatterns.pSpecial, ref pPatternCtrl.pSpecial );
                    
                } break;

                case clPatternBase.enPatternAction.Hunter:
                {
                    mSetPatternAction( ref pPatternDefs.pHunter, ref pPatterns.pHunter, ref pPatternCtrl.pHunter );
                    
                } break;
                
                case clPatternBase.enPatternAction.Custom:
                {
                    mSetPatternAction( ref pPatternDefs.pCustom, ref pPatterns.pCustom, ref pPatternCtrl.pCustom );
                    
                } break;
            }

            // 
            pElement = pPattern.pElement[ pPatternCtrl.pElement ];
            
            //
            pEnabled = true;
        }

        //
        mPatternDebug();
    }

    //-------------------------------------------------------------------------------
    private void mGetPattern( ref clPatternBase.clPattern[] aPatternAction, ref stDiffEntry aPatternDiff, ref stPatternInfo aPatternInfo, ref int aPatternEntryIdx, ref int aPatternSize )
    {
        //
        int lPDIndex = aPatternInfo.pDifficulty;
        // lPDIndex selects the definition array, and lPDEIndex is the position in the order array,
        // which becomes the entry index through the switch below.
        int lPDEIndex = aPatternInfo.pIndex;
        
        // A difficulty outside 0 to 3 leaves both outputs unchanged.
        switch ( aPatternInfo.pDifficulty )
        {
            case 0: aPatternEntryIdx = aPatternDiff.pMonkey[ lPDEIndex ]; aPatternSize = aPatternDiff.pMonkey.Length; break;
            case 1: aPatternEntryIdx = aPatternDiff.pEasy[ lPDEIndex ];   aPatternSize = aPatternDiff.pEasy.Length;   break;
            case 2: aPatternEntryIdx = aPatternDiff.pMedium[ lPDEIndex ]; aPatternSize = aPatternDiff.pMedium.Length; break;
            case 3: aPatternEntryIdx = aPatternDiff.pHard[ lPDEIndex ];   aPatternSize = aPatternDiff.pHard.Length;   break;
        }

        // For runner ID 12, any entry with scheme 2 or 3 is skipped by moving to the next order
        // position and calling this method again.
        if ( clGameData.pRunner.pID == 12 )
        {
            if ( (aPatternAction[ lPDIndex ].pPattern[ aPatternEntryIdx ].pScheme == 2) || (aPatternAction[ lPDIndex ].pPattern[ aPatternEntryIdx ].pScheme == 3) ) 
            {
                // The position wraps, so at position 3 of 4 the next try is position 0, and pIndex
                // is stored so that the recursive call reads it.
                lPDEIndex = ((lPDEIndex + 1) < aPatternSize) ? (lPDEIndex + 1) : 0;
                aPatternInfo.pIndex = lPDEIndex;
            
                mGetPattern( ref aPatternAction, ref aPatternDiff, ref aPatternInfo, ref aPatternEntryIdx, ref aPatternSize );
            }
        }
        else
        {
            // For other runners, the skip applies only after a pick whose scheme was 2 or 3.
            if ( (pPatternScheme == 2) || (pPatternScheme == 3) )
            {
                // The candidate is skipped only on a Run-to-Run pick whose scheme matches the
                // previous one, so two patterns with the same scheme 2 or 3 never come back to
                // back.
                if ( (pAction.pPrevious == clPatternBase.enPatternAction.Run) && (pAction.pCurrent == clPatternBase.enPatternAction.Run) && (aPatternAction[ lPDIndex ].pPattern[ aPatternEntryIdx ].pScheme == pPatternScheme) )
                {
                    //
                    lPDEIndex = ((lPDEIndex + 1) < aPatternSize) ? (lPDEIndex + 1) : 0;
                    aPatternInfo.pIndex = lPDEIndex;
                
                    mGetPattern( ref aPatternAction, ref aPatternDiff, ref aPatternInfo, ref aPatternEntryIdx, ref aPatternSize );
                }
            }
        }
    }    
    
    //-------------------------------------------------------------------------------
    private void mSetPatternAction( ref clPatternBase.clPattern[] aPatternAction, ref stDiffEntry aPatternDiff, ref stPatternInfo aPatternInfo )
    {
        //
        int lPDIndex = aPatternInfo.pDifficulty;

        //        
        int lPDEIndex = 0;
        // Both values are filled by mGetPattern: the chosen entry index and the length of the
        // order array.
        int lPDESize = 0;
        
        // mGetPattern may move aPatternInfo.pIndex forward past skipped entries before the pick is
        // made.
        mGetPattern( ref aPatternAction, ref aPatternDiff, ref aPatternInfo, ref lPDEIndex, ref lPDESize );
        
        //
        pPatternCtrl.pPattern = aPatternInfo.pIndex;
        // The chosen entry is used with its elements starting from the first one.
        pPattern = aPatternAction[ lPDIndex ].pPattern[ lPDEIndex ];
        pPatternCtrl.pElement = 0;
        // The position after the pick wraps, so with 4 entries, position 3 is followed by 0.
        aPatternInfo.pIndex = ((aPatternInfo.pIndex + 1) < lPDESize) ? (aPatternInfo.pIndex + 1) : 0;

        //
        pPatternScheme = pPattern.pScheme;
        // pScreenDebug.pPosX records the camera's front edge at the time of the pick.
        pScreenDebug.pPrevious = pScreenDebug.pCurrent;
        pScreenDebug.pCurrent = aPatternAction[ lPDIndex ].pPattern[ lPDEIndex ].pName;
        pScreenDebug.pPosX = clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pAperture.pFront;
    }

    //-------------------------------------------------------------------------------
    private void mSetPatternAction( ref clPatternBase.clPattern[] aPatternAction )
    {
        //
        pPatternCtrl.pPattern = 0;
        // Tutorial always uses the first entry of the first definition array, without an order
        // array or difficulty.
        pPatternCtrl.pElement = 0;
        pPattern = aPatternAction[0].pPattern[0];

        //
        pScreenDebug.pPrevious = pScreenDebug.pCurrent;
        pScreenDebug.pCurrent = aPatternAction[0].pPattern[0].pName;
        pScreenDebug.pPosX = clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pAperture.pFront;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mNextEntry()
    {
        // Has Next Element
        pPatternCtrl.pElement++;
        
        // Moving past the last element ends the pattern; pElement keeps the last element until
        // mProcess picks again.
        if ( pPatternCtrl.pElement < pPattern.pElement.Count )
        {
            pElement = pPattern.pElement[ pPatternCtrl.pElement ];
        }
        else // End O' Pattern
        {
            // Ending a pattern also clears any override set by mChangePatternAttackIndex.
            pOverride = false;
            pNewPos = Vector3.zero;
            
            pEnabled = false;
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mSetMarkers( int aPlatformID, Vector2 aPosition )
    {
        //
        pMarkers.pCurrent = aPosition;
        
        //
        float lCameraCenteredX = clGameRefs.pCamera.pTransform.position.x - (clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2);
        
        //
        if ( (aPlatformID == 0) || (aPlatformID == 1) )
        {
            // A slot whose x lies left of the threshold (the camera x minus half its minimum view
            // width) is reused. For example, with the camera at 100 and a width of 20, a marker at
            // 85 is replaced.
            for ( int i = 0; i < pMarkers.pStart.Count; i++ )
            {
                if ( pMarkers.pStart[i].x < lCameraCenteredX )
                {
                    pMarkers.pStart[i] = aPosition;
                    
                    return;
                }
            }
            // A new slot is added only when every stored marker is still at or right of the
            // threshold; IDs other than 0, 1 and 3 update only pCurrent.
            pMarkers.pStart.Add( aPosition );
        }
        else if ( aPlatformID == 3 )
        {
            for ( int i = 0; i < pMarkers.pEnd.Count; i++ )
            {
                if ( pMarkers.pEnd[i].x < lCameraCenteredX )
                {
                    pMarkers.pEnd[i] = aPosition;
                    
                    return;
                }
            }
            pMarkers.pEnd.Add( aPosition );
        }
    }

    //----------------------------------------------------------------------------------------------------------------------
    public void mChangePatternAttackIndex()
    {
        //
        if ( (pAction.pCurrent == clPatternBase.enPatternAction.Attack) && (pPattern.pElement[ pPatternCtrl.pElement ].pType == 0) && ((pPatternCtrl.pElement + 1) < pPattern.pElement.Count ) )
        {
            //
            int lPDIndex = pPatternCtrl.pElement;
            // During an Attack pattern, an element of type 0 that is not the last one jumps the
            // cursor to the last element, and the skipped element's position is published through
            // pNewPos.
            Vector3 lPDError = new Vector3( pPattern.pElement[ lPDIndex ].pPosition.pX, pPattern.pElement[ lPDIndex ].pPosition.pY, pPattern.pElement[ lPDIndex ].pPosition.pZ );
            
            if ( pPattern.pElement[ lPDIndex ].pID == 2 ) { lPDError.y +=  0.0f; }
            if ( pPattern.pElement[ lPDIndex ].pID == 4 ) { lPDError.y +=  0.0f; }
            // Only pID 5 changes the published y.
            if ( pPattern.pElement[ lPDIndex ].pID == 5 ) { lPDError.y +=  2.99985f; }
            
            //
            pPatternCtrl.pElement = pPattern.pElement.Count-1;
            // pOverride stays set until mNextEntry reaches the end of the pattern.
            pElement = pPattern.pElement[ pPatternCtrl.pElement ];
            
            //
            pOverride = true;
            pNewPos = lPDError;
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mChangePatternAttack2Custom()
    {
        //
        if ( pAction.pCurrent == clPatternBase.enPatternAction.Attack )
        {
            // Has an effect only while an Attack is current, so calls at other times change
            // nothing.
            pAction.pPrevious = clPatternBase.enPatternAction.Attack;
            pAction.pCurrent = clPatternBase.enPatternAction.Custom;
        
            // Because the Custom order is the identity, position 2 maps to entry 2, so a later
            // Custom pick through mSetPatternAction lands on this same entry.
            pPatternCtrl.pCustom.pIndex = 2;
            pPatternCtrl.pPattern = 2;
            // Custom entry 2 always follows an attack.
            pPattern = pPatternDefs.pCustom[ 0 ].pPattern[ 2 ];
            pPatternCtrl.pElement = 0;
            pElement = pPattern.pElement[ pPatternCtrl.pElement ];
        }
    }    
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mChangePatternRun2Tutorial()
    {
        //
        pAction.pPrevious = clPatternBase.enPatternAction.Null;
        // pPrevious is set to Null, so the next mProcess goes from Tutorial to Run with no attack
        // checks.
        pAction.pCurrent = clPatternBase.enPatternAction.Tutorial;
        
        pPatternCtrl.pTutorial.pIndex = 0;
        pPatternCtrl.pPattern = 0;
        pPattern = pPatternDefs.pTutorial[ 0 ].pPattern[ 0 ];
        // The pattern starts at element 3; element 2's position becomes the marker, and the offset
        // is zero, so the elements are placed at their stored coordinates.
        pPatternCtrl.pElement = 3;
        pElement = pPattern.pElement[ pPatternCtrl.pElement ];
        
        //
        pMarkers.pCurrent = new Vector2( pPattern.pElement[2].pPosition.pX, pPattern.pElement[2].pPosition.pY );
        pOffset = new Vector2( 0.0f, 0.0f );
        
        //
        pEnabled = true;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mChangePatternRun2HeadStart()
    {
        //
        pAction.pPrevious = clPatternBase.enPatternAction.Null;
        // Same as the tutorial start, but with Custom entry 0; once it ends, the Custom transition
        // goes back to Run.
        pAction.pCurrent = clPatternBase.enPatternAction.Custom;
        
        pPatternCtrl.pCustom.pIndex = 0;
        pPatternCtrl.pPattern = 0;
        pPattern = pPatternDefs.pCustom[ 0 ].pPattern[ 0 ];
        // Elements before index 3 are skipped, and element 2 supplies the marker.
        pPatternCtrl.pElement = 3;
        pElement = pPattern.pElement[ pPatternCtrl.pElement ];
        
        //
        pMarkers.pCurrent = new Vector2( pPattern.pElement[2].pPosition.pX, pPattern.pElement[2].pPosition.pY );
        pOffset = new Vector2( 0.0f, 0.0f );
        
        //
        pEnabled = true;
    }
    
    //----------------------------------------------------------------------------------------------------------------------
    public void mChangePatternCurrent2Revive()
    {
        //
        pAction.pPrevious = clPatternBase.enPatternAction.Null;
        // pEnabled is not set here; mRevive clears it, so the following mProcess makes the actual
        // pick.
        pAction.pCurrent = clPatternBase.enPatternAction.Custom;
        
        // Position 1 in the identity Custom order is entry 1, so the pick made by mProcess matches
        // the pattern set below.
        pPatternCtrl.pCustom.pIndex = 1;
        pPatternCtrl.pPattern = 1;
        pPattern = pPatternDefs.pCustom[ 0 ].pPattern[ 1 ];
        pPatternCtrl.pElement = 0;
        pElement = pPattern.pElement[ pPatternCtrl.pElement ];
    }    
}
