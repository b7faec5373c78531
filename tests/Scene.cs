using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty scene of level 1, with nothing saved, as a new game would.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.scenes.Clear();
        Host.scenes.AddRange(new[] { "mainmenu", "modeselection", "car selection", "asd", "asd 1", "survival" });
        Application.LoadLevel("asd");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.width = 1280;
        Screen.height = 800;
    }
}
