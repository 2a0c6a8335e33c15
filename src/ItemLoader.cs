/*
 * Spawns the saved item choice for one item group at a point, read from PlayerPrefs in Awake.
 * SpawnObject destroys the previously spawned item before creating a new one, so at most one item
 * from this loader exists at a time. Non-ball items are parented to the point.
 */
using UnityEngine;

public class ItemLoader : MonoBehaviour {

    public bool ball;
    public string nameItemGroup;
    public GameObject[] itemObject;
    public Transform pointForObject;
    public int currentImage;

    private GameObject currentItem;

    private void Awake () {
        // A missing key reads as 0; negatives are raised to 0 below.
        currentImage = PlayerPrefs.GetInt(nameItemGroup);

        if (currentImage < 0) currentImage = 0;

        for (int i = 0; i < itemObject.Length; i++) {
            Sorting(i);
        }
    }
    
    private void Start () {
    }
    
    private void Update () {
    }

    /// <summary>
    /// Only the saved index spawns, so the Awake loop creates at most one item.
    /// </summary>
    private void Sorting (int _counter) {
        if (_counter == currentImage) {
            SpawnObject(_counter);
        }
    }

    public void SpawnObject (int _counter) {
        if (currentItem != null) Destroy(currentItem);

        GameObject _newItem = Instantiate(itemObject[_counter], pointForObject.position, pointForObject.rotation);
        
        // Non-ball items are parented to the point so they move with it; a ball stays unparented
        // and keeps its own Rigidbody.
        if (!ball) _newItem.transform.SetParent(pointForObject);
        else _newItem.transform.GetComponent<Rigidbody>().AddForce(0, 0, 0);

        currentItem = _newItem;
    }
}
