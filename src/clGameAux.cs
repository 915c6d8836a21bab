/// <summary>
/// Static lookups that turn a definition name into its index in one of several definition tables,
/// then use that index to read event, action or track-size values from the matching info table.
/// Every name lookup goes through mGetObjectIndexByName. Every method returns -1 when the name is
/// not found, the type is not handled, or the index falls outside the info table, so a stored value
/// of -1 cannot be told apart from a failed lookup.
/// </summary>
public class clGameAux
{
    /// <summary>
    /// Scans the table in order with an ordinal (case-sensitive, culture-independent) comparison
    /// and returns the first match, so a duplicate name resolves to the earliest entry. The type
    /// code picks the table: 1 hazards, 2 items, 99 throwables, 6 triggers, 3 enemies; any other
    /// code returns -1. A null name matches only an entry whose name is also null.
    /// </summary>
    public static int mGetObjectIndexByName(string aName, int aGameElementType)
    {
        switch (aGameElementType)
        {
            case 1:
                {
                    for (int i = 0, l = clHazardDefs.cTYPES_DEF.Length; i < l; i++)
                    {
                        if (string.CompareOrdinal(clHazardDefs.cTYPES_DEF[i].pName, aName) == 0)
                        {
                            return i;
                        }
                    }
                    break;
                }
            case 2:
                {
                    for (int i = 0, l = clItemDefs.cTYPES_DEF.Length; i < l; i++)
                    {
                        if (string.CompareOrdinal(clItemDefs.cTYPES_DEF[i].pName, aName) == 0)
                        {
                            return i;
                        }
                    }
                    break;
                }
            case 99:
                {
                    for (int i = 0, l = clThrowableDefs.cTHROWABLE_TYPES_DEF.Length; i < l; i++)
                    {
                        if (string.CompareOrdinal(clThrowableDefs.cTHROWABLE_TYPES_DEF[i].pName, aName) == 0)
                        {
                            return i;
                        }
                    }
                    break;
                }
            case 6:
                {
                    for (int i = 0, l = clTriggerDefs.cTYPES_DEF.Length; i < l; i++)
                    {
                        if (string.CompareOrdinal(clTriggerDefs.cTYPES_DEF[i].pName, aName) == 0)
                        {
                            return i;
                        }
                    }
                    break;
                }
            case 3:
                {
                    for (int i = 0, l = clEnemyDefs.cTYPES_DEF.Length; i < l; i++)
                    {
                        if (string.CompareOrdinal(clEnemyDefs.cTYPES_DEF[i].pName, aName) == 0)
                        {
                            return i;
                        }
                    }
                    break;
                }
        }

        return -1;
    }

    public static int mGetHazardEventTypeByName(string aName)
    {
        int vIndex = clGameAux.mGetObjectIndexByName(aName, clGameElementDefs.cGAME_ELEMENT_HAZARD);

        // The index comes from cTYPES_DEF but is read from cINFO_DEF, so it is checked against the
        // info table's own length; a name whose index lies past the end of the info table yields
        // -1.
        if ((vIndex > -1) && (vIndex < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[vIndex].pEvent;
        }

        return -1;
    }

    /// <summary>
    /// Uses the same bounds rule as the name-based variant, for callers that already hold an index;
    /// a negative or too-large index gives -1.
    /// </summary>
    public static int mGetHazardEventTypeByIndex(int aIdx)
    {
        if ((aIdx > -1) && (aIdx < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[aIdx].pEvent;
        }

        return -1;
    }

    public static int mGetHazardActionTypeByName(string aName)
    {
        int vIndex = clGameAux.mGetObjectIndexByName(aName, clGameElementDefs.cGAME_ELEMENT_HAZARD);

        if ((vIndex > -1) && (vIndex < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[vIndex].pAction;
        }

        return -1;
    }

    public static int mGetHazardActionTypeByIndex(int aIdx)
    {
        if ((aIdx > -1) && (aIdx < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[aIdx].pAction;
        }

        return -1;
    }

    public static int mGetHazardTrackSizeByName(string aName)
    {
        int vIndex = clGameAux.mGetObjectIndexByName(aName, clGameElementDefs.cGAME_ELEMENT_HAZARD);

        if ((vIndex > -1) && (vIndex < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[vIndex].pTrackSize;
        }

        return -1;
    }

    public static int mGetHazardTrackSizeByIndex(int aIdx)
    {
        if ((aIdx > -1) && (aIdx < clHazardDefs.cINFO_DEF.Length))
        {
            return clHazardDefs.cINFO_DEF[aIdx].pTrackSize;
        }

        return -1;
    }

    /// <summary>
    /// Reads the enemy info table directly by index, with the same -1 result for an index out of
    /// range.
    /// </summary>
    public static int mGetEnemyTrackSizeByIndex(int aIdx)
    {
        if ((aIdx > -1) && (aIdx < clEnemyDefs.cINFO_DEF.Length))
        {
            return clEnemyDefs.cINFO_DEF[aIdx].pTrackSize;
        }

        return -1;
    }

    /// <summary>
    /// Only the hazard, item and trigger element types produce an event; for any other type the
    /// index lookup may succeed, but the method still returns -1.
    /// </summary>
    public static int mGetObjectEventByName(string aName, int aGameElementType)
    {
        int vIndex = clGameAux.mGetObjectIndexByName(aName, aGameElementType);

        switch(aGameElementType)
        {
            case clGameElementDefs.cGAME_ELEMENT_HAZARD:
            {
                if ((vIndex > -1) && (vIndex < clHazardDefs.cTYPES_DEF.Length))
                {
                    return clHazardDefs.cINFO_DEF[vIndex].pEvent;
                }
                break;
            }
            case clGameElementDefs.cGAME_ELEMENT_ITEM:
            {
                if ((vIndex > -1) && (vIndex < clItemDefs.cTYPES_DEF.Length))
                {
                    return clItemDefs.cINFO_DEF[vIndex].pEvent;
                }
                break;
            }
            case clGameElementDefs.cGAME_ELEMENT_TRIGGER:
            {
                if ((vIndex > -1) && (vIndex < clTriggerDefs.cTYPES_DEF.Length))
                {
                    return clTriggerDefs.cINFO_DEF[vIndex].pEvent;
                }
                break;
            }
        }

        return -1;
    }
}
