/// <summary>
/// An amount of an item: its config row and the count.
/// </summary>
public class ItemInfo {
	public const int EquipMainhand = 1;
	public const int EquipOffhand = 2;
	public const int EquipChest = 3;
	public const int EquipLegs = 4;
	public const int EquipBelt = 5;
	public const int EquipBoots = 6;
	public const int EquipRing = 7;
	public const int EquipAmulet = 8;
	public const int EquipHelm = 9;
	public const int EquipGlove = 10;

	public item_info baseInfo;
	public int num;
}
