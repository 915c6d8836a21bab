/*
 * Holds test patterns as a list of entries, each with its own list of elements, and is serialized
 * as a whole by clPatternManager. mAddPattern starts a new entry, and each mAddElement appends to
 * the most recently added entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attribute allows BinaryFormatter to write and read this object.
/// </summary>
[Serializable]
public class clPatternTest
{
    //
	public List<clPatternBase.clPatternEntry> pPattern;

    //
	public static readonly string cPATH_FILE_SAVE = "/Resources/Data/PatternTestDef.bytes";
    /// <summary>
    /// Relative to a Resources folder and without the extension, so it names the same asset as the
    /// save path.
    /// </summary>
    public static readonly string cPATH_FILE_LOAD = "Data/PatternTestDef";

	//--------------------------------------------------------------
	public clPatternTest ()
	{
	    //
		this.pPattern = new List<clPatternBase.clPatternEntry>();
	}

	//--------------------------------------------------------------
	public void mAddPattern()
	{
	    //
		clPatternBase.clPatternEntry lPatternEntry = new clPatternBase.clPatternEntry();
		// The element list is created here, so mAddElement can append to it at once.
		lPatternEntry.pElement = new List<clPatternBase.clElementEntry>();
		this.pPattern.Add( lPatternEntry );
	}

	//--------------------------------------------------------------
	public void mAddElement( clPatternBase.stElementParam aElement )
	{
	    //
		clPatternBase.clElementEntry lElementEntry = new clPatternBase.clElementEntry(); 
		lElementEntry.pType = aElement.pType;
		lElementEntry.pID = aElement.pID;
		// Vector values are copied one component at a time into clPatternBase.clVector3 instances.
		lElementEntry.pPosition = new clPatternBase.clVector3( aElement.pPosition.x, aElement.pPosition.y, aElement.pPosition.z );
		lElementEntry.pScale = new clPatternBase.clVector3( aElement.pScale.x, aElement.pScale.y, aElement.pScale.z );
		lElementEntry.pAngleZ = aElement.pAngleZ;
		lElementEntry.pBehavior = aElement.pBehavior;
		lElementEntry.pShader = aElement.pShader;
		
		// Elements always go to the last entry; with no entry added yet, lLast is -1 and the
		// indexer throws.
		int lLast = pPattern.Count - 1;
		
		//
		pPattern[ lLast ].pElement.Add( lElementEntry );		
	}
	
	//--------------------------------------------------------------
	public void mAddElement( int aEType, int aEID, Vector3 aEPosition, Vector3 aEScale, float aEAngleZ, int aEBehavior, int aEShader )
	{
	    //
		clPatternBase.clElementEntry lElementEntry = new clPatternBase.clElementEntry(); 
		lElementEntry.pType = aEType;
		lElementEntry.pID = aEID;
        lElementEntry.pPosition = new clPatternBase.clVector3( aEPosition.x, aEPosition.y, aEPosition.z );
        lElementEntry.pScale = new clPatternBase.clVector3( aEScale.x, aEScale.y, aEScale.z );
        lElementEntry.pAngleZ = aEAngleZ;
        lElementEntry.pBehavior = aEBehavior;
        lElementEntry.pShader = aEShader;
		
		int lLast = pPattern.Count - 1;
		
		//
		pPattern[ lLast ].pElement.Add( lElementEntry );		
	}
}
