/*
 * Maps a type name to its index in clVehicleDefs.cTYPES_DEF with an ordinal, case-sensitive linear
 * search, returning -1 when nothing matches.
 */
using UnityEngine;

public class clVehicleAux {

    public static int mGetVehicleIDbyName(string aName) {

        for(int i = 0, j = clVehicleDefs.cTYPES_DEF.Length; i < j; i++) {
            if(string.CompareOrdinal(clVehicleDefs.cTYPES_DEF[i].pName, aName) == 0) {
                return i;
            }
        }

        return -1;
    }
}
