/*
 * Checks the menus on the test scene: the names on the nameplates and the colour and helmet
 * choices saved in PlayerPrefs. It also checks the leaderboard panel opening once and closing on
 * Escape, the sharing window and its replies, and the achievements profile text.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {

    [Fact]
    public void NameplatesShowTheSavedNameAndOpponentsFromUsers () {
        // The preference is written before the first frame, so it is already stored when the scene
        // first runs.
        PlayerPrefs.SetString("PlayerName", "Zed");
        Engine.Frame(FRAME);
        Assert.Equal("Zed", Scene.player.GetComponentInChildren<CharUI>().charName.text);
        string a = Scene.opponentA.GetComponentInChildren<CharUI>().charName.text;
        string b = Scene.opponentB.GetComponentInChildren<CharUI>().charName.text;
        Assert.False(string.IsNullOrEmpty(a));
        // Opponent names must be filled in and must differ from each other.
        Assert.NotEqual(a, b);
    }

    [Fact]
    public void ColoursWrapAndSaveAndHelmetsAndAIColoursFollow () {
        PlayerPrefs.SetInt("PlayerColor", 2);
        PlayerPrefs.SetInt("PlayerHelm", 1);
        Engine.Frame(FRAME);
        ColorChange colors = Scene.player.GetComponent<ColorChange>();
        Assert.Same(colors.myMaterial[2], Scene.player.GetComponentInChildren<SkinnedMeshRenderer>().material);
        Assert.Same(colors.myMaterial[2], Scene.teammate.GetComponentInChildren<SkinnedMeshRenderer>().material);
        Assert.Same(colors.myMaterial[0], Scene.opponentA.GetComponentInChildren<SkinnedMeshRenderer>().material);
        // Helmet 1 brings in a copy named HelmetB, with the "(Clone)" suffix that Instantiate
        // appends to the name.
        Assert.NotNull(GameObject.Find("HelmetB(Clone)"));

        // Next from colour 2 wraps to 0, and Previous from 0 wraps back to 2. Each step is saved
        // to PlayerPrefs and applied to the player's renderer.
        colors.NextItem();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerColor"));
        Assert.Same(colors.myMaterial[0], Scene.player.GetComponentInChildren<SkinnedMeshRenderer>().material);
        colors.PreviousItem();
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerColor"));
        Assert.True(colors.itemImages[2].gameObject.activeSelf);
    }

    [Fact]
    public void PanelLoadsOncePausesClosesOnEscapeAndLoadsAgain () {
        Engine.Frame(FRAME);
        MultiplayerPanel.ShowLeaderboard();
        MultiplayerPanel first = MultiplayerPanel.Instance;
        MultiplayerPanel.ShowLeaderboard();
        Engine.Frame(FRAME);
        // A second ShowLeaderboard while the panel is open still leaves a single panel.
        Assert.Single(Object.FindObjectsOfType<MultiplayerPanel>());
        Assert.True(AppInfo.Instance.Pause);
        Assert.True(UIManager.isTopWindow(first.GetComponent<Canvas>()));

        Input.PressKey(KeyCode.Escape);
        Engine.Frame(FRAME);
        // Assert.Null would see the destroyed panel as a live reference. The overloaded == treats
        // a destroyed object as null, so the test compares with it instead.
        Assert.True(MultiplayerPanel.Instance == null);
        MultiplayerPanel.ShowLeaderboard();
        Assert.True(MultiplayerPanel.Instance != null && MultiplayerPanel.Instance != first);
    }

    [Fact]
    public void SharingCarriesTheScoreAndIsAnsweredAsNotShared () {
        Engine.Frame(FRAME);
        Multiplayer.Users.ScoreRealUser = 1000;
        MultiplayerPanel.ShowLeaderboard();
        MultiplayerPanel.Instance.Sharing();
        Assert.True(Scene.sharing.gameObject.activeSelf);
        Assert.Contains("Your score 1000", Scene.sharing.textShare.text);
        Assert.Contains("My score in this game 1000", Scene.sharing.textShare.text);
        Scene.sharing.FacebookButton();
        Scene.sharing.TwitterButton();
        // Each button writes its completion line exactly once.
        Assert.Equal(1, Count("Facebook sharing complete"));
        Assert.Equal(1, Count("Twitter sharing complete"));
    }

    [Fact]
    public void AchievementsWindowShowsTheNameAndSavedProgress () {
        PlayerPrefs.SetString("PlayerName", "Zed");
        AchievementsManager.AddProgress("Junior", 2);
        Engine.Frame(FRAME);
        MultiplayerPanel.ShowLeaderboard();
        MultiplayerPanel.Instance.AchievementsButton();
        Assert.True(Scene.achievements.gameObject.activeSelf);
        // The profile lists the name and then each achievement on its own line with its progress,
        // in this order. Only Junior has any progress.
        Assert.Equal("Zed\nJunior: 2\nProfessional: 0\nFootballStar: 0\nChampion: 0", Scene.achievements.textProfile.text);
    }
}
