/*
 * Plain holder for the resource, gold and gem amounts of a timed event offer, publicly writable
 * after construction.
 */
namespace BrataRen.MergeDragons {
	public class GGTimedEventOffer {
		public int resourceAmount;
		public int goldAmount;
		public int gemAmount;

		public GGTimedEventOffer(int resourceAmount, int goldAmount, int gemAmount) {
			this.resourceAmount = resourceAmount;
			this.goldAmount = goldAmount;
			this.gemAmount = gemAmount;
		}
	}
}
