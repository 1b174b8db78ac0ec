namespace BrataRen.MergeDragons {
	/// <summary>
	/// An alarm clock offer attached to a board object: a timed, discounted purchase that shortens
	/// dragons' sleep.
	/// </summary>
	public class GGAlarmClock {
		public string id;
		public float timeout;
		public string attachedDrawnObjectGuid;
		public int discount;
		public string iapId;
		public int sleepReduction;
	}
}
