using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// The Map scene: the main camera, the background with the girl's and the boy's role roots (each with a box
/// around where its role stands in front), the map UI on a canvas; and the popups the map opens.
/// </summary>
public static class MapScene
{
    /// <summary>768 UI units to the UI camera's height.</summary>
    const float UIScale = 2 * 5f / GameGlobalData.SCREEN_STANDARD_HEIGHT;

    public static void Build()
    {
        GameObject root = Host.Inactive("MapScene");
        GameMapSceneManager manager = root.AddComponent<GameMapSceneManager>();

        Camera camera = Host.Make("MainCamera", root.transform, new Vector3(0, 0, -10), typeof(Camera)).GetComponent<Camera>();
        camera.depth = 3;

        GameObject canvas = Host.UI("Canvas", root.transform, 0, 0, typeof(GameMapUI));
        canvas.transform.localScale = Vector3.one * UIScale;
        GameMapUI ui = canvas.GetComponent<GameMapUI>();

        Transform baseUI = Host.UI("Base", canvas.transform).transform;
        Image head = Button<CocoUINormalButton>("Head", baseUI, -600, 320).gameObject.AddComponent<Image>();
        GameObject headHint = Host.UI("HeadHint", head.transform, 60, 0);
        Image switchHead = Button<CocoUINormalButton>("MapSwitchRole", baseUI, -480, 320).gameObject.AddComponent<Image>();
        Button<CocoUINormalButton>("Rank", baseUI, 360, 320);
        Button<CocoUINormalButton>("Trophy", baseUI, 480, 320);
        Button<CocoUINormalButton>("Store", baseUI, 600, 320);
        GameObject video = Button<CocoUINormalButton>("Video", baseUI, 600, 180).gameObject;
        GameMapSceneButton[] scenes =
        {
            SceneButton(CocoSceneID.Contest, baseUI, -200),
            SceneButton(CocoSceneID.Spa, baseUI, 0),
            SceneButton(CocoSceneID.Clinic, baseUI, 200),
        };
        // The front role's buttons; the Role button lies over the front role's feet.
        Transform startSide = Host.UI("StartSide", baseUI).transform;
        Button<CocoUINormalButton>("Role", startSide, 0, -170);
        Image[] challenges = new Image[3];
        for (int i = 0; i < challenges.Length; i++)
            challenges[i] = Host.UI("Challenge", baseUI, -600, 150 - 100 * i, typeof(Image)).GetComponent<Image>();

        GameObject scorePanel = Host.UI("ScorePanel", baseUI, 0, 250, typeof(RoleScorePanelControl));
        scorePanel.SetActive(false);
        RoleScorePanelControl score = scorePanel.GetComponent<RoleScorePanelControl>();
        Host.Set(score, "m_GirlBar", Host.UI("GirlBar", scorePanel.transform, -100, 0, typeof(Image)).GetComponent<Image>());
        Host.Set(score, "m_BoyBar", Host.UI("BoyBar", scorePanel.transform, 100, 0, typeof(Image)).GetComponent<Image>());
        Host.Set(score, "m_GirlCrown", Host.UI("GirlCrown", scorePanel.transform, -100, 50));
        Host.Set(score, "m_BoyCrown", Host.UI("BoyCrown", scorePanel.transform, 100, 50));

        GameObject top = Host.UI("Top", canvas.transform);
        Image picture = Host.UI("RolePicture", top.transform, -400, 0, typeof(Image)).GetComponent<Image>();
        Button<CocoUINormalButton>("CloseRole", top.transform, 600, 320);
        GameObject hand = Host.UI("Hand", canvas.transform);
        hand.SetActive(false);
        GameObject star = Host.UI("Star", canvas.transform);

        // After the UI, so that `click Head` finds the button before the roles' Head bones. With the girl in
        // front the background is at its right place: her root at x -2, the boy's at 6.
        GameObject background = Host.Make("Background", root.transform, Vector3.zero, typeof(GameMapBackgrounMoveControl));
        GameMapBackgrounMoveControl move = background.GetComponent<GameMapBackgrounMoveControl>();
        Host.Set(move, "m_LeftX", -2f);
        Host.Set(move, "m_RightX", 2f);
        Host.Set(move, "m_LeftEndX", -4f);
        Host.Set(move, "m_RightEndX", 4f);
        Collider girl = RoleRoot("GirlRoot", background.transform, -4, new Vector3(0, 0.1f, 0), new Vector3(2, 5.2f, 1));
        Collider boy = RoleRoot("BoyRoot", background.transform, 4, new Vector3(0, -0.1f, 0), new Vector3(2, 4.4f, 1));

        Host.Set(ui, "m_Base", baseUI.gameObject);
        Host.Set(ui, "m_Top", top);
        Host.Set(ui, "m_RolePicture", picture);
        Host.Set(ui, "m_HeadIcon", head);
        Host.Set(ui, "m_HeadHint", headHint);
        Host.Set(ui, "m_SwitchHeadIcon", switchHead);
        Host.Set(ui, "m_Hand", hand.transform);
        Host.Set(ui, "m_VideoButton", video);
        Host.Set(ui, "m_StartSide", startSide);
        Host.Set(ui, "m_GirlSideX", -154f);
        Host.Set(ui, "m_BoySideX", 154f);
        Host.Set(ui, "m_SceneButtons", scenes);
        Host.Set(ui, "m_ChallengeButtons", challenges);
        Host.Set(ui, "m_Star", star.transform);

        manager.m_mapUI = ui;
        manager.m_mainCamera = camera;
        manager.m_uiCamera = CocoMainController.UICamera;
        manager.m_MoveControl = move;
        Host.Set(manager, "m_GirlCollider", girl);
        Host.Set(manager, "m_BoyCollider", boy);
        Host.Set(manager, "m_GirlRoot", girl.transform);
        Host.Set(manager, "m_BoyRoot", boy.transform);
        Host.Set(manager, "_roleScorePanel", score);
        root.SetActive(true);
    }

    /// <summary>The popups that the map opens.</summary>
    public static void RegisterPrefabs()
    {
        Resources.RegisterPrefab("Prefab/SwitchRolePopup", () =>
        {
            GameObject popup = Host.Inactive("SwitchRolePopup");
            popup.transform.localScale = Vector3.one * UIScale;
            Button<SwitchRolePopupButton>("SwitchRole", popup.transform, 0, 0);
            return popup;
        });
        Resources.RegisterPrefab("Prefab/ProfilePopup", () =>
        {
            GameObject popup = Host.Inactive("ProfilePopup", typeof(ProfilePopup));
            popup.transform.localScale = Vector3.one * UIScale;
            Host.Set(popup.GetComponent<ProfilePopup>(), "m_TrophyAnim", Host.UI("TrophyAnim", popup.transform));
            return popup;
        });
    }

    static Collider RoleRoot(string name, Transform parent, float x, Vector3 center, Vector3 size)
    {
        Collider box = Host.Make(name, parent, new Vector3(x, 0, 0), typeof(Collider)).GetComponent<Collider>();
        box.center = center;
        box.size = size;
        return box;
    }

    static T Button<T>(string key, Transform parent, float x, float y) where T : CocoUINormalButton
    {
        T button = Host.UI(key, parent, x, y, typeof(T)).GetComponent<T>();
        Host.Set(button, "m_ButtonKey", key);
        return button;
    }

    static GameMapSceneButton SceneButton(CocoSceneID sceneId, Transform parent, float x)
    {
        GameMapSceneButton button = Button<GameMapSceneButton>(sceneId.ToString(), parent, x, -320);
        Host.Set(button, "m_SceneID", sceneId);
        Host.Set(button, "m_LockIcon", Host.UI("Lock", button.transform, 40, 40));
        return button;
    }
}
