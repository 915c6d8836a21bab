/// <summary>
/// On character impact, reports mission event 2 with this item's pID.
/// </summary>
public class clItem_E : clItem {

	public override void mCharacterImpact() {
		clMissionSystem.NotifyMissionEvent (2, pID, null);
	}
}
