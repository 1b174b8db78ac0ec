using System.Collections.Generic;

namespace BrataRen.MergeDragons {
	public static class GGAlarmClockManager {
		/// <summary>
		/// The alarm clocks the player owns.
		/// </summary>
		public static List<GGAlarmClock> OwnedAlarmClocks = new List<GGAlarmClock>();

		/// <summary>
		/// The sleep reduction the player's alarm clocks already give.
		/// </summary>
		public static int GetSleepReduction() {
			int reduction = 0;
			foreach (GGAlarmClock clock in OwnedAlarmClocks) {
				reduction += clock.sleepReduction;
			}
			return reduction;
		}
	}
}
