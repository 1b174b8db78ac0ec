namespace BrataRen.MergeDragons {
	/// <summary>
	/// One item of a bundle: what it is and how many.
	/// </summary>
	public class BundleItem {
		public string BundleItemID { get; private set; }
		public BundleItemType Type { get; private set; }
		public int Amount { get; private set; }

		public BundleItem(string i_bundleItemID, BundleItemType i_type, int i_amount) {
			this.BundleItemID = i_bundleItemID;
			this.Type = i_type;
			this.Amount = i_amount;
		}
	}
}
