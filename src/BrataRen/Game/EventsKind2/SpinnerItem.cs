/*
 * A spinner prize: an object ID, its quantity and its pick weight.
 */
namespace BrataRen.Game.EventsKind2 {
	[System.Serializable]
	public class SpinnerItem {
		public string object_id;
		public int quantity;
		public float weight;
	}
}
