// Stand-in for the ad service: there is no ad network here, so a rewarded video is reported as
// watched to the callback at once, with the tag and data it was asked with.
using System;
using UnityEngine;

namespace BrataRen.MergeDragons
{
	public static class GGAds
	{
		public static void ShowRewardedVideo(string tag, object data, Action<string, object> callback)
		{
			Debug.Log("Ads: rewarded video " + tag + " watched");
			callback(tag, data);
		}
	}
}
