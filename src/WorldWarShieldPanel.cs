using System.Collections.Generic;

/// <summary>
/// The shield tab of the army screen: the troops out fighting.
/// </summary>
public class WorldWarShieldPanel : WorldWarCurePanel {
	protected override int type{
		get{
			return 3;
		}
	}

	protected override List<WorldWarData.TroopInfo> troops(WorldWarData.TroopAllInfo all){
		return all.fightList;
	}
}
