using UnityEngine;

public static class AchievementsManager {

    private const string KEY_PREFIX = "Achievement";

    public static void AddProgress (string _id, int _amount) {
        PlayerPrefs.SetInt(KEY_PREFIX + _id, GetProgress(_id) + _amount);
    }

    public static int GetProgress (string _id) {
        return PlayerPrefs.GetInt(KEY_PREFIX + _id);
    }
}
