/*
 * Holds per-mission progress callbacks that each take an event id, a count or subtype in
 * paramCount, and a mission slot index. Each one reads the slot's missionID to find its
 * definition. It returns -1 when the event is not the mission's event or its condition fails.
 * Otherwise it adds to the slot's executedAmount, returning 1 once that reaches targetAmount and 0
 * before. Progress lives on the slot, so the same callback serves any slot holding that mission,
 * and amounts keep rising past the target on further calls.
 */
using UnityEngine;

public class clMissionCallbacks : MonoBehaviour {

	/// <summary>
	/// paramCount is added as-is, so one event can carry several units: with a target of 10 and 8
	/// done, paramCount 3 gives 11 and returns 1. A zero count still counts as a match and returns
	/// 0 or 1.
	/// </summary>
	public static int MCB_Execute_X_Times(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		// The slot index selects both the progress record and, through missionID, the definition
		// holding the event and target.
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
			if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
				return 1;
			}
			return 0;
		}
		return -1;
	}

	/// <summary>
	/// Here paramCount is a subtype, not an amount. Only an exact match with targetSubType adds
	/// one, and a mismatch returns -1 just like a wrong event.
	/// </summary>
	public static int MCB_Execute_X_Times_Subtype(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount == clMissionDefs.missionDefinitions[myIndex].targetSubType) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Inverse of the subtype check: any paramCount other than targetSubType adds one, so
	/// targetSubType 3 counts 1, 2 and 4 but not 3.
	/// </summary>
	public static int MCB_Execute_X_Times_NotSubtype(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount != clMissionDefs.missionDefinitions[myIndex].targetSubType) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	// ----------------------------------

	// Fun Missions

	public static int MCB_Get_X_Collectables(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount == clMissionDefs.missionDefinitions[myIndex].specialGameItemRequest) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Adds paramCount only while the current distance is strictly below minimumRange. With
	/// minimumRange 500, events at 499 count and events at 500 return -1.
	/// </summary>
	public static int MCB_Coins_Meters_Before(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pDistance.pCurrent < clMissionDefs.missionDefinitions[myIndex].minimumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts only when the distance is strictly above minimumRange, and maximumRange is not
	/// consulted, so with minimumRange 500 only events past 500 count.
	/// </summary>
	public static int MCB_Coins_Meters_After(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pDistance.pCurrent > clMissionDefs.missionDefinitions[myIndex].minimumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Both bounds are inclusive: with a range of 200 to 400, events at 200 and at 400 both add
	/// paramCount.
	/// </summary>
	public static int MCB_Coins_Meters_Between(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pDistance.pCurrent >= clMissionDefs.missionDefinitions[myIndex].minimumRange
				&& clGameData.pDistance.pCurrent <= clMissionDefs.missionDefinitions[myIndex].maximumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	// ----------------------------------

	// Speed, NoObstacleHit_NoPowerUps

	public static int MCB_Run_X_Meters_NoTrip(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pRunner.pCount.pTrip == clMissionSystem.missionSlots[missionSystemSlotID].bufferValue) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
			else
			{
				// Re-baselining on the new trip count lets the next event with no further trips
				// count again.
				clMissionSystem.missionSlots[missionSystemSlotID].bufferValue = clGameData.pRunner.pCount.pTrip;
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount = 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Same reset pattern keyed on the coin total: any change in pAmount since the stored
	/// bufferValue restarts progress at 0 and returns -1 for that event.
	/// </summary>
	public static int MCB_Run_X_Meters_NoCoins(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pCoins.pAmount == clMissionSystem.missionSlots[missionSystemSlotID].bufferValue) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
			else
			{
				clMissionSystem.missionSlots[missionSystemSlotID].bufferValue = clGameData.pCoins.pAmount;
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount = 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Same inclusive distance window and paramCount accumulation as MCB_Coins_Meters_Between.
	/// </summary>
	public static int MCB_BossEat_Meters_Between(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pDistance.pCurrent >= clMissionDefs.missionDefinitions[myIndex].minimumRange
				&& clGameData.pDistance.pCurrent <= clMissionDefs.missionDefinitions[myIndex].maximumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	// ----------------------------------

	public static int MCB_Run_X_Meters_NoLaneChange(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pRunner.pCount.pTrack == clMissionSystem.missionSlots[missionSystemSlotID].bufferValue) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += paramCount;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
			else
			{
				clMissionSystem.missionSlots[missionSystemSlotID].bufferValue = clGameData.pRunner.pCount.pTrack;
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount = 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts one per matching event inside the inclusive distance window, ignoring paramCount.
	/// </summary>
	public static int MCB_GameOverBetweenRange(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pDistance.pCurrent >= clMissionDefs.missionDefinitions[myIndex].minimumRange
				&& clGameData.pDistance.pCurrent <= clMissionDefs.missionDefinitions[myIndex].maximumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Requires the coin total to equal minimumRange exactly: with minimumRange 50, ending at 50
	/// counts, but 49 or 51 returns -1.
	/// </summary>
	public static int MCB_GameOverWith_X_Coins(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pCoins.pAmount == clMissionDefs.missionDefinitions[myIndex].minimumRange) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts one only when the runner's pEnergy is exactly 100, and any other value returns -1.
	/// </summary>
	public static int MCB_Boss_Kill_NoHits(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (clGameData.pRunner.pEnergy == 100) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// paramCount is a subtype here, and only the three listed values add one each.
	/// </summary>
	public static int MCB_SmashEnemy_Dinos(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount == 5 || paramCount == 6 || paramCount == 0) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Any paramCount from 36 through 41 inclusive adds one, and other values return -1.
	/// </summary>
	public static int MCB_SmashHazard_Craters(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount == 36 || paramCount == 37 || paramCount == 38 || paramCount == 39 || paramCount == 40 || paramCount == 41) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Only paramCount 43, 44 or 56 adds one, so values from 45 to 55 return -1.
	/// </summary>
	public static int MCB_NearMiss_Hazard_Fire(int eventName, int paramCount, Object paramData, int missionSystemSlotID) {
		int myIndex = clMissionSystem.missionSlots[missionSystemSlotID].missionID;

		if (eventName == clMissionDefs.missionDefinitions[myIndex].missionEvent) {
			if (paramCount == 43 || paramCount == 44 || paramCount == 56) {
				clMissionSystem.missionSlots[missionSystemSlotID].executedAmount += 1;
				if (clMissionSystem.missionSlots[missionSystemSlotID].executedAmount >= clMissionDefs.missionDefinitions[myIndex].targetAmount) {
					return 1;
				}
				return 0;
			}
		}
		return -1;
	}
}
