// Stand-in for the I2 Localization plug-in: terms are looked up in the game's term table, the
// resource "I2Languages" (one term a line: term, a tab, the English text).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
	public class ScriptLocalization
	{
		public static readonly ScriptLocalization Script = new ScriptLocalization();

		static Dictionary<string, string> s_terms;

		/// <summary>
		/// A missing term gives the term itself.
		/// </summary>
		public static string Get(string term)
		{
			if (s_terms == null)
				s_terms = LoadTerms();
			return s_terms.TryGetValue(term, out string text) ? text : term;
		}

		static Dictionary<string, string> LoadTerms()
		{
			var terms = new Dictionary<string, string>();
			var asset = Resources.Load("I2Languages") as TextAsset;
			if (asset == null)
				return terms;
			var reader = new StringReader(asset.text);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				int tab = line.IndexOf('\t');
				if (tab > 0)
					terms[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
			}
			return terms;
		}

		public string Days { get { return Get("Days"); } }
		public string Button_Cancel { get { return Get("Button_Cancel"); } }
		public string Button_Awesome { get { return Get("Button_Awesome"); } }
		public string SuccessExclamation { get { return Get("SuccessExclamation"); } }
		public string Info_ObjectDiscovered { get { return Get("Info_ObjectDiscovered"); } }
		public string Dialog_DailyGems_Confirm_Body { get { return Get("Dialog_DailyGems_Confirm_Body"); } }
		public string Dialog_CollectDailyGems_Body { get { return Get("Dialog_CollectDailyGems_Body"); } }
		public string Rewarded_Dragon_Sleep_Ask_Title { get { return Get("Rewarded_Dragon_Sleep_Ask_Title"); } }
		public string Rewarded_Dragon_Sleep_Ask_Description { get { return Get("Rewarded_Dragon_Sleep_Ask_Description"); } }
		public string Rewarded_Ask_Confirm_Button { get { return Get("Rewarded_Ask_Confirm_Button"); } }
	}
}
