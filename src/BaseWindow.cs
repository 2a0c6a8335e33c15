/*
 * Brings a window's Canvas in front of every other active Canvas whenever it is enabled or shown,
 * and destroys it on close. Each raise sets its sorting order one above the current highest.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Canvas))]
public class BaseWindow : MonoBehaviour
{

    protected virtual void OnEnable()
    {
        SetToFront();
    }

    private void SetToFront()
    {
        transform.SetAsLastSibling();
        Canvas[] canvases = UnityEngine.Object.FindObjectsOfType<Canvas>();
        if (canvases.Length > 0)
        {
            Array.Sort(canvases,
                (x, y) =>
                {
                    if (x.sortingOrder > y.sortingOrder)
                        return 1;
                    if (x.sortingOrder < y.sortingOrder)
                        return -1;
                    return 0;
                }
            );
            // After the ascending sort the last canvas has the highest order, so orders 0, 3, 5
            // give 6; this canvas is in the list too, so each raise bumps it again.
            this.GetComponent<Canvas>().sortingOrder = canvases[canvases.Length - 1].sortingOrder + 1;
        }
    }

    protected virtual void Show()
    {
        SetToFront();

    }

    protected virtual void Close()
    {
        // Close destroys the whole GameObject rather than hiding it.
        Destroy(this.gameObject);
    }
}
