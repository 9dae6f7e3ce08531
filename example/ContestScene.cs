using UnityEngine;

/// <summary>The Contest scene and the prefabs it loads. TODO(contest)</summary>
public static class ContestScene
{
    public static void Build()
    {
        GameObject root = Host.Inactive("ContestScene");
        root.SetActive(true);
    }

    public static void RegisterPrefabs()
    {
    }
}
