/*
 * A generator's weighted entry: an object ID and its pick weight.
 */
namespace BrataRen.Game.EventsKind2 {
	[System.Serializable]
	public class GeneratorItem {
		public string object_id;
		public float weight;
	}
}
