using UnityEngine;
using I2.Loc;

/// <summary>
/// Game tips, each shown once.
/// </summary>
public static class TomeTip
{
	public static void ShowGameTip(GameTipTypeID tip)
	{
		string key = "TomeTipShown_" + tip		;
		if (PlayerPrefs.HasKey(key))
			return								;
		PlayerPrefs.SetInt(key, 1)				;
		GuiManager.ShowModal_1Button(ScriptLocalization.Get("TomeTip_Title"), ScriptLocalization.Get(tip.ToString()), ScriptLocalization.Script.Button_Awesome, true, null, false);
	}
}
