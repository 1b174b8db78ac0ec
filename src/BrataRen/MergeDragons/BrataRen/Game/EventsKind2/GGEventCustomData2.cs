/*
 * Serializable data holders for one event kind, extending the base event custom data with a
 * leaderboard key, live event ID, two spinner item sets, level thresholds, leaderboard rewards and
 * generator items.
 */
using UnityEngine;
using System;
using BrataRen.MergeDragons;
using BrataRen.Game.EventsKind2;

namespace BrataRen.MergeDragons.BrataRen.Game.EventsKind2 {
	[System.Serializable]
	public class GGEventCustomData2 : GGEventCustomData {

		public string leaderboard_key;
		public string live_event_id;
		public SpinnerItem[] standard_spinner_items;
		public SpinnerItem[] premium_spinner_items;
		public int[] level_thresholds;
		public LeaderboardReward[] leaderboard_rewards;

		public GeneratorItem[] generator_items;

	}

	/// <summary>
	/// One leaderboard prize: an object ID and quantity, with a tier and a required ranking.
	/// </summary>
	[System.Serializable]
	public class LeaderboardReward {
		public string object_id;
		public int quantity;
		public int tier;
		public int ranking_required;
	}
}
