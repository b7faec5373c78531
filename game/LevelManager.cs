/*
 * Static helpers that load a Unity scene by name or build index.
 */
using UnityEngine;

public class LevelManager {

    public static void Load(string name)
    {
        Application.LoadLevel(name);
    }

    public static void Load(int index)
    {
        Application.LoadLevel(index);
    }
}
