using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open windows that come through it, the last one on top.
/// </summary>
public static class UIManager {

    private static readonly List<Canvas> windows = new List<Canvas>();

    public static void SetToFront (Canvas _canvas) {
        windows.Remove(_canvas);
        foreach (Canvas _window in windows) {
            if (_window.sortingOrder >= _canvas.sortingOrder) _canvas.sortingOrder = _window.sortingOrder + 1;
        }
        windows.Add(_canvas);
    }

    public static bool isTopWindow (Canvas _canvas) {
        return windows.Count > 0 && windows[windows.Count - 1] == _canvas;
    }

    public static void Remove (Canvas _canvas) {
        windows.Remove(_canvas);
    }
}
