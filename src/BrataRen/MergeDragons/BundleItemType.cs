/*
 * Kinds of BundleItem; IN_GAME_ITEM is the only value here.
 */
namespace BrataRen.MergeDragons {
	public enum BundleItemType {
		IN_GAME_ITEM,
	}
}
