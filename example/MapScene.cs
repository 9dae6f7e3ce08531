using UnityEngine;

/// <summary>The Map scene. TODO(map)</summary>
public static class MapScene
{
    public static void Build()
    {
        GameObject root = Host.Inactive("MapScene");
        root.SetActive(true);
    }
}
