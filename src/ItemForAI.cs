/*
 * Gives a computer-controlled character a color and helmet. An opposing character gets the color
 * after the player's saved one, wrapping to the first, while a teammate matches it. It applies
 * that color through ColorChange and spawns a random helmet through ItemLoader.
 */
using UnityEngine;

public class ItemForAI : MonoBehaviour {

    private ItemLoader linkItemLoader;
    private ColorChange linkColorChange;
    private CharStat linkCharStat;

    public int aiColor;
    public int aiHelm;
    public int playerColor;
    public int playerHelm;

    private void Awake () {
        linkItemLoader = GetComponent<ItemLoader>();
        linkColorChange = GetComponent<ColorChange>();
        linkCharStat = GetComponent<CharStat>();
    }

    private void Start () {
        playerColor = PlayerPrefs.GetInt("PlayerColor");

        if (!linkCharStat.playerTeam) aiColor = playerColor + 1;
        else aiColor = playerColor;

        // E.g. with 4 materials and player color 3, the AI color becomes 4, then 0.
        if (aiColor >= linkColorChange.myMaterial.Length) aiColor = 0;

        for (int i = 0; i < linkColorChange.myMaterial.Length; i++) {
            linkColorChange.Sorting(i, aiColor);
        }

        // The integer range excludes its upper bound; SpawnObject replaces any item ItemLoader
        // already spawned.
        aiHelm = Random.Range(0, linkItemLoader.itemObject.Length);
        linkItemLoader.SpawnObject(aiHelm);
    }

    private void Update () {
    }
}
