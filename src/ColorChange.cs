/*
 * Keeps a saved color choice for one item group, per PlayerPrefs key, and shows it. The matching
 * preview image is enabled and the matching material goes on the child skinned mesh. Next and
 * Previous step the index with wraparound and save it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChange : MonoBehaviour {

    public string nameItemGroup;
    public Material[] myMaterial;
    public Image[] itemImages;
    public int currentColor;

    private void Awake () {
        // A missing key reads as 0; negatives are raised to 0 below.
        currentColor = PlayerPrefs.GetInt(nameItemGroup);

        if (currentColor < 0) currentColor = 0;

        for (int i = 0; i < myMaterial.Length; i++) {
            Sorting(i, currentColor);
        }
    }
    
    private void Start () {
    }
    
    private void Update () {
    }

    public void NextItem() {
        currentColor++;
        // Wraps by the image count, e.g. with 3 images index 2 goes to 3, then back to 0.
        if (currentColor >= itemImages.Length) currentColor = 0;
        PlayerPrefs.SetInt(nameItemGroup, currentColor);

        for (int i = 0; i < myMaterial.Length; i++) {
            Sorting(i, currentColor);
        }
    }
    public void PreviousItem() {
        currentColor--;
        if (currentColor < 0) currentColor = itemImages.Length-1;
        PlayerPrefs.SetInt(nameItemGroup, currentColor);

        for (int  i = 0;  i < itemImages.Length;  i++) {
            Sorting(i, currentColor);
        }
    }

    /// <summary>
    /// Only index _curColor is shown and gets its material; other indexes are hidden, and null
    /// image slots are skipped without affecting the material step.
    /// </summary>
    public void Sorting (int _counter, int _curColor) {
        if (_counter == _curColor) {
            if (itemImages[_counter] != null) {
                itemImages[_counter].gameObject.SetActive(true);
            }
            ChangeMaterial(_counter);
        }
        else {
            if (itemImages[_counter] != null) {
                itemImages[_counter].gameObject.SetActive(false);
            }
        }
    }

    public void ChangeMaterial(int _counter) {
        // Uses the first SkinnedMeshRenderer found on this object or its children.
        gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = myMaterial[_counter];
    }
}
