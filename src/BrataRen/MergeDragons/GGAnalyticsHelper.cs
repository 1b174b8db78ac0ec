using UnityEngine;

namespace BrataRen.MergeDragons {
	/// <summary>
	/// There is no analytics server here: each event is logged as one line with its values.
	/// </summary>
	public static class GGAnalyticsHelper {
		public static void SendUIEvent(string screen, string element) {
			Send("ui", screen, element);
		}

		public static void SendStoreFunnelIAPEvent(string funnel, string step, PremiumCurrencyPackDefinition pack, string location) {
			Send("store_funnel", funnel, step, pack != null ? pack.UnityID : "none", location);
		}

		public static void SendRewardedFunnelEvent(string placement, string step) {
			Send("rewarded_funnel", placement, step);
		}

		public static void SendAlarmFunnelEvent(string step, string alarmClockID, string drawnObjectGuid) {
			Send("alarm_funnel", step, alarmClockID, drawnObjectGuid);
		}

		static void Send(string eventName, params string[] values) {
			Debug.Log("Analytics: " + eventName + " " + string.Join(" ", values));
		}
	}
}
