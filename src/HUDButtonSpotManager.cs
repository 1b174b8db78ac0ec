using UnityEngine;

public class HUDButtonSpotManager : MonoBehaviour
{
	/// <summary>
	/// Shows the discovery HUD button exactly when it wants to show.
	/// </summary>
	public void UpdateButtonVisibility()
	{
		HUD_Button_Discovery button = Singleton<InLevel_UIEventHandler>.Instance.DiscoveryHudButton;
		button.gameObject.SetActive(button.WantsToShow())	;
	}
}
