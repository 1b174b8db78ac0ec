using System.Collections.Generic;

namespace BrataRen.MergeDragons {
	public static class GGIAPStoreHelper {
		/// <summary>
		/// The store this build sells through.
		/// </summary>
		public const string k_storeTag = "android";

		/// <summary>
		/// A pack with no tags is sold; a pack with tags only when one of them is this build's store.
		/// </summary>
		public static bool IsValidTag(List<string> tags) {
			return tags == null || tags.Count == 0 || tags.Contains(k_storeTag);
		}
	}
}
