/*
 * Tests the services around the garage: SecureValues encrypted saves, SocialInstance and its
 * sign-in rules, track exploration, the shadow and control settings, damage parts and the spinner.
 * Most tests load the garage first. Results are read back from prefs, quality settings, the Play
 * Games platform's progress and step tables, or captured console output.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void SecureValuesRoundTripEncrypted()
    {
        Assert.Equal(0, SecureValues.GetWinCount());
        Assert.Equal(string.Empty, SecureValues.GetStatus());
        SecureValues.SetWinCount("12");
        SecureValues.SetMileage(1.5f.ToString());
        SecureValues.SetStatus("pro");
        // The stored Win value is not the plain text, yet it reads back as 12. The mileage is
        // written in the current culture's float format.
        Assert.NotEqual("12", PlayerPrefs.GetString("Win"));
        Assert.Equal(12, SecureValues.GetWinCount());
        Assert.Equal(1.5f, SecureValues.GetMileage());
        Assert.Equal("pro", SecureValues.GetStatus());
    }

    [Fact]
    public void DamagedSavesFallBackToTheDefaultAndAreReported()
    {
        // Race holds text that cannot be decrypted, and the day holds text that is not a number.
        // The reads fall back to 0 and 1 respectively and print their failures.
        PlayerPrefs.SetString("Race", "garbage");
        SecureValues.SetCurDay("tomorrow");
        string printed = Printed(() =>
        {
            Assert.Equal(0, SecureValues.GetRaceCount());
            Assert.Equal(1, SecureValues.GetCurDay());
        });
        Assert.Contains("curRaceDecrypt failed", printed);
        Assert.Contains("curDayParse failed", printed);
        // A second read prints nothing, so the damage is reported only once.
        Assert.Equal("", Printed(() => SecureValues.GetRaceCount()));
    }

    [Fact]
    public void PlayGamesReceivesReportsOnlyWhileSignedIn()
    {
        Garage();
        SocialInstance social = SocialInstance.Instance;
        Assert.Equal(Environment.UserName, social.Nickname);
        Assert.NotNull(social.Avatar);
        // 12.9 is loaded back as 12, so the fraction is dropped rather than rounded up.
        social.ReportScore(GPGSIds.leaderboard_win_count, 12.9f);
        IScore[] scores = null;
        social.LoadScores(GPGSIds.leaderboard_win_count, s => scores = s);
        Assert.Contains(12L, scores.Select(s => s.value));
        social.IncrementAchievement(GPGSIds.achievement_drive_1_km, 2);
        social.ReportProgress(GPGSIds.achievement_first_win, 40);
        social.UnlockAchievement(GPGSIds.achievement_win_5_times);
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        Assert.Equal(40, platform.progress[GPGSIds.achievement_first_win]);
        Assert.Equal(100, platform.progress[GPGSIds.achievement_win_5_times]);
        // Steps are captured here so the test can show that increments after sign-out leave them
        // unchanged.
        int steps = platform.steps[GPGSIds.achievement_drive_1_km];
        Assert.Contains("leaderboard " + GPGSIds.leaderboard_win_count, Printed(() => social.ShowLeaderboard(GPGSIds.leaderboard_win_count)));

        social.SignOut();
        Assert.False(Social.localUser.authenticated);
        social.IncrementAchievement(GPGSIds.achievement_drive_1_km, 2);
        social.ReportProgress(GPGSIds.achievement_first_win, 80);
        social.ReportScore(GPGSIds.leaderboard_race_count, 3L);
        // This callback would clear scores, and NotNull below shows it is not called while signed
        // out.
        social.LoadScores(GPGSIds.leaderboard_win_count, s => scores = null);
        Assert.Equal(steps, platform.steps[GPGSIds.achievement_drive_1_km]);
        Assert.Equal(40, platform.progress[GPGSIds.achievement_first_win]);
        Assert.NotNull(scores);
        // Showing the achievements signs the user in again.
        social.ShowAchievements();
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void WithoutAutoConnectPlayGamesIsReachedOnlyAfterConnect()
    {
        Social.Active = new Local();
        SceneManager.LoadScene(Scenes.Garage);
        // autoConnect is turned off before the first step, so it is already false when the
        // component starts.
        Get<SocialInstance>("Social").autoConnect = false;
        EngineLoop.Step(0.1f);
        SocialInstance social = SocialInstance.Instance;
        Assert.Equal("", Printed(() => social.UnlockAchievement(GPGSIds.achievement_first_win)));
        // Before Connect nothing reaches Play Games and nothing is printed; after it, the unlock
        // is printed.
        social.Connect();
        Assert.Contains("Unlock achievement " + GPGSIds.achievement_first_win, Printed(() => social.UnlockAchievement(GPGSIds.achievement_first_win)));
    }

    [Fact]
    public void ExploringEveryTrackUnlocksTheAchievement()
    {
        // Tracks 1 to 3 are marked explored beforehand, so visiting track 0 completes the set.
        for (int i = 1; i < 4; i++)
            PlayerPrefs.SetInt("TrackNN" + i + "Explored", 1);
        SceneManager.LoadScene("TrackNN0");
        EngineLoop.Step(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("TrackNN0Explored"));
        Assert.Equal(100, PlayGamesPlatform.Instance.progress[GPGSIds.achievement_explore_all_tracks]);
    }

    [Fact]
    public void ShadowsFollowTheSavedSettingWithADirectionalLight()
    {
        PlayerPrefs.SetInt("Shadows", 1);
        Garage();
        ToggleCarDamage settings = Get<ToggleCarDamage>("Settings");
        Assert.True(Get<Toggle>("ShadowsToggle").isOn);
        Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);
        Assert.Equal(0, PlayerPrefs.GetInt("Night", -1));
        // Unticking applies at once to the quality settings, but the pref is saved only on OK.
        settings.OnCarDamageToggle(false);
        Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
        Assert.Equal(1, PlayerPrefs.GetInt("Shadows"));
        settings.OnBtnOk();
        Assert.Equal(0, PlayerPrefs.GetInt("Shadows"));
    }

    [Fact]
    public void WithoutADirectionalLightShadowsAreOffAndItIsNight()
    {
        QualitySettings.shadows = ShadowQuality.HardOnly;
        GameObject settings = new GameObject("Settings");
        // The object stays inactive while its child and component are added. The component
        // therefore wakes only on SetActive(true), with the toggle present and only a point light
        // in the scene.
        settings.SetActive(false);
        GameObject toggle = new GameObject("ShadowsToggle");
        toggle.transform.SetParent(settings.transform);
        new GameObject("Lamp").AddComponent<Light>().type = LightType.Point;
        settings.AddComponent<ToggleCarDamage>();
        settings.SetActive(true);
        Assert.False(toggle.activeSelf);
        Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
        Assert.Equal(1, PlayerPrefs.GetInt("Night"));
    }

    [Fact]
    public void ControlTypeIsClampedTickedAndApplied()
    {
        // A saved 7 still ticks the wheel toggle. Passing -1 saves 0, which turns on accelerometer
        // steering.
        PlayerPrefs.SetInt("ControlType", 7);
        Garage();
        Assert.True(Get<Toggle>("ToggleWheel").isOn);
        Assert.False(Get<Toggle>("ToggleArrows").isOn);
        Get<ToggleControls>("Controls").OnSelectControls(-1);
        Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
    }

    [Fact]
    public void DamagePartsReachTheCarController()
    {
        Garage();
        DamageParts damage = Get<DamageParts>("Car0");
        RCC_CarController controller = Get<RCC_CarController>("Car0");
        MeshFilter hood = Get<MeshFilter>("Hood"), doors = Get<MeshFilter>("Doors");
        damage.AddDamagePart(hood);
        damage.AddDamagePart(doors);
        damage.SetDamageParts();
        // The controller receives the added meshes in order and damage is switched on. Clearing
        // empties the list and switches damage off.
        Assert.Equal(new[] { hood, doors }, controller.deformableMeshFilters);
        Assert.True(controller.useDamage);
        damage.SetNoDamageParts();
        Assert.Empty(controller.deformableMeshFilters);
        Assert.False(controller.useDamage);
    }

    [Fact]
    public void SpinnerTurnsAboutZAtItsSpeedAfterTheDelay()
    {
        Garage();
        // 81 steps of simulated time get past the spinner's start delay.
        Wait(8.1f);
        Transform spinner = EngineLoop.Find("Spinner").transform;
        Quaternion before = spinner.rotation;
        Wait(1f);
        // The one-second turn is taken relative to the start rotation. Zero x and y mean it is
        // about Z, and 2 times atan2(z, w) gives its angle: a 30° turn has z = sin 15° and w = cos
        // 15°, so atan2 gives 15° and doubling gives 30°.
        Quaternion turn = Quaternion.Inverse(before) * spinner.rotation;
        Assert.Equal(0f, turn.x, 5);
        Assert.Equal(0f, turn.y, 5);
        Assert.Equal(Get<Spinner>("Spinner").rotateSpeed, 2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI, 2);
    }
}
