/// <summary>
/// On character impact, reports mission event 2 with this item's pID.
/// </summary>
public class clItem_F : clItem {

	public override void mCharacterImpact() {
		clMissionSystem.NotifyMissionEvent (2, pID, null);
	}
}
