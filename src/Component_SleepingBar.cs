/*
 * Shows a rewarded-video button on a sleeping bar, offering to wake a home's dragons. A static
 * field lets only one bar show the button at a time: the first ShowRewardedVideoButton call claims
 * it, and hiding or destroying the owner releases it. Clicking opens a two-button confirmation.
 * Confirming plays a rewarded video tagged wake_dragons, and its callback wakes 3 to 5 dragons in
 * the home passed along with the video. Analytics funnel events are sent at each step.
 */
using BrataRen.MergeDragons;
using UnityEngine;

public class Component_SleepingBar : MonoBehaviour
{
    public static Component_SleepingBar activeRewardedVideoButton;
    [SerializeField]
    private GameObject rewardedVideoButton = default;
    private Component_MonsterHome showingForHome;

    private void Awake()
    {
        // Every bar except the current owner starts with its button hidden.
        if (activeRewardedVideoButton != this)
        {
            rewardedVideoButton.SetActive(false);
        }
    }

    public void ShowRewardedVideoButton(Component_MonsterHome forHome)
    {
        // While any bar owns the button, requests are ignored, even a request naming a new home
        // for that same bar.
        if (activeRewardedVideoButton == null)
        {
            GGAnalyticsHelper.SendRewardedFunnelEvent("wake_up", "visible");

            rewardedVideoButton.SetActive(true);
            showingForHome = forHome;
            activeRewardedVideoButton = this;
        }
    }

    public void HideRewardedVideoButton()
    {
        rewardedVideoButton.SetActive(false);
        showingForHome = null;
        if (activeRewardedVideoButton == this)
        {
            activeRewardedVideoButton = null;
        }
    }

    public void OnRewardedButtonClicked()
    {
        GGAnalyticsHelper.SendRewardedFunnelEvent("wake_up", "click");

        I2.Loc.ScriptLocalization script = I2.Loc.ScriptLocalization.Script;
        string title = script.Rewarded_Dragon_Sleep_Ask_Title;
        string text = script.Rewarded_Dragon_Sleep_Ask_Description;
        string confirmText = script.Rewarded_Ask_Confirm_Button;

        GuiManager.ShowModal_2Button(
                                    title,
                                    text,
                                    confirmText,
                                    script.Button_Cancel,
                                    WatchRewardedVideoConfirmed,
                                    null,
                                    WatchRewardedVideoCancelled,
                                    canBeCanceledByTappingOutside: true,
                                    rotateFacebookImage: true);
    }

    private void WatchRewardedVideoConfirmed()
    {
        GGAnalyticsHelper.SendRewardedFunnelEvent("wake_up", "confirm");
        GGAds.ShowRewardedVideo(
                                "wake_dragons",
                                showingForHome,
                                (tag, data) =>
                                {
                                    if (tag.Equals("wake_dragons"))
                                    {
                                        GGAnalyticsHelper.SendRewardedFunnelEvent("wake_up", "success");
                                        // Uses the data returned with the callback rather than the
                                        // field, and the != null test skips a home whose Unity
                                        // object has been destroyed.
                                        if (data is Component_MonsterHome home && home != null)
                                        {
                                            // The integer overload of Random.Range excludes its
                                            // upper bound, so 3, 4 or 5 dragons wake.
                                            home.ForceWakeUpDragons(Random.Range(3, 6));
                                        }

                                        // Clears the home but leaves the button and the static
                                        // owner untouched.
                                        showingForHome = null;
                                    }
                                });
    }

    private void WatchRewardedVideoCancelled()
    {
        GGAnalyticsHelper.SendRewardedFunnelEvent("wake_up", "cancel");
    }
    /// <summary>
    /// Just hide the video ad button if we already have more dragons, for example - more dragons start sleeping or more homes are unlocked.
    /// </summary>
    private void Update()
    {
        // Hides the button as soon as any monster is active. Only the button's own active state is
        // checked, not which bar owns it.
        if (rewardedVideoButton.activeSelf && Monster.ActiveMonsters.Count > 0)
        {
            HideRewardedVideoButton();
        }
    }

    private void OnDestroy()
    {
        if (activeRewardedVideoButton == this)
        {
            HideRewardedVideoButton();
        }
    }
}
