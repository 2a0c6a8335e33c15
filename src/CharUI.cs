/*
 * Shows a character's name, from the local player name or the multiplayer user lookup depending on
 * the player flag, and fills its HP bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharUI : MonoBehaviour {

    public bool player;
    public Text charName;
    public Image barHP;

    private void Start () {
        if (player) {
            charName.text = AppInfo.Instance.PlayerName;
        }
        else {
            charName.text = Multiplayer.Users.Instance.GetPlayer();
        }
    }
    
    private void Update () {
    }

    public void UpdateHP(float curHP, float maxHP) {
        // Fill is the fraction left, e.g. 30 of 120 gives 0.25.
        barHP.fillAmount = curHP / maxHP;
    }
}
