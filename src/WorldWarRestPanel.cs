using System.Collections.Generic;

/// <summary>
/// The rest tab of the army screen: the troops on vacation, none when there is no vacation.
/// </summary>
public class WorldWarRestPanel : WorldWarCurePanel {
	protected override int type{
		get{
			return 4;
		}
	}

	protected override List<WorldWarData.TroopInfo> troops(WorldWarData.TroopAllInfo all){
		return all.vacationInfo != null ? all.vacationInfo.vacationList : null;
	}
}
