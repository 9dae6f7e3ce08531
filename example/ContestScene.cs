using System;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// The Contest scene and the prefabs it loads. The stage holds the dancer's place and the effects; the UI lies under
/// a canvas that maps 768 UI units to the camera's height, its panels under anchors at the screen's edges: the slot
/// row and move list of the dance design, and the play screen (pause button, progress bars, countdown, effect panel,
/// versus and turn panels). Panels start where their views hide them.
/// </summary>
public static class ContestScene
{
    public static void Build()
    {
        GameObject root = Host.Inactive("ContestScene", typeof(ContestSceneManager));
        GameObject stage = Host.Make("Stage", root.transform, Vector3.zero, typeof(StageRig));
        GameObject effects = Host.Make("Effects", root.transform, Vector3.zero);
        Transform canvas = Host.UI("Canvas", root.transform).transform;
        canvas.localScale = Vector3.one * (2 * 5 / GameGlobalData.SCREEN_STANDARD_HEIGHT);
        Transform top = Host.UI("Top", canvas, 0, 384).transform;
        Transform bottom = Host.UI("Bottom", canvas, 0, -384).transform;
        Transform left = Host.UI("Left", canvas, -683, 0).transform;
        Transform right = Host.UI("Right", canvas, 683, 0).transform;

        // Dance design. The slots wake before the design view, so on a store update they unlock before it counts them.
        Transform slotRow = Host.UI("Slots", top, 0, 84).transform;
        GameDanceSelectSkillItemButton[] slots =
        {
            Slot<GameDanceSelectSkillItemButton>("Slot1", slotRow, -300, false, SkillItemType.common),
            Slot<GameDanceSelectSkillItemButton>("Slot2", slotRow, -180, false, SkillItemType.common),
            Slot<GameDanceSelectSkillItemButton>("Slot3", slotRow, -60, false, SkillItemType.common),
            Slot<GameDanceSelectSkillItemButton>("Slot4", slotRow, 60, false, SkillItemType.common),
            Slot<SelectSkillBonusButton>("BonusSlot", slotRow, 180, false, SkillItemType.special),
            Slot<GameDanceSelectSkillItemButton>("LockedSlot", slotRow, 300, true, SkillItemType.common),
        };
        SelectSkillBonusButton bonus = (SelectSkillBonusButton)slots[4];
        Host.Set(bonus, "_bonusTip", Host.UI("BonusTip", bonus.transform, 0, 60));
        Host.Set(bonus, "_effect", Host.UI("Effect", bonus.transform));
        Host.Set(bonus, "m_BounsObj", Host.UI("Bonus", bonus.transform, 40, -40));

        GameObject moves = Host.UI("Moves", bottom, 0, -200);
        CocoScrollControl scroll = Host.UI("MoveList", moves.transform, 0, 0, typeof(CocoScrollControl), typeof(ScrollRect)).GetComponent<CocoScrollControl>();
        Host.Set(scroll, "m_ScrollRect", scroll.GetComponent<ScrollRect>());
        Host.Set(scroll, "m_GridGroup", Host.UI("Content", scroll.transform, -600, 0, typeof(GridLayoutGroup)).GetComponent<GridLayoutGroup>());

        GameObject back = Host.UI("Back", left, -200, 300);
        Host.Set(Host.UI("BackIcon", back.transform, 0, 0, typeof(CocoUINormalButton)).GetComponent<CocoUINormalButton>(), "m_ButtonKey", "Back");
        Host.UI("BackTip", back.transform, 60, 0);
        GameObject music = Host.UI("Music", left, -200, -150, typeof(Image));
        GameObject done = Host.UI("Done", right, 200, 0);
        GameDanceShowSkillButton play = Host.UI("Play", done.transform, 0, 60, typeof(GameDanceShowSkillButton)).GetComponent<GameDanceShowSkillButton>();
        Material grey = Resources.Load<Material>("material/grey");
        Image playIcon = Host.UI("Icon", play.transform, 0, 0, typeof(Image)).GetComponent<Image>();
        playIcon.material = grey;
        Host.Set(Host.Set(Host.Set(play, "m_Icon", playIcon), "greyMaterial", grey), "m_ButtonKey", "Play");
        GameDanceNextButton next = Host.UI("Next", done.transform, 0, -60, typeof(GameDanceNextButton)).GetComponent<GameDanceNextButton>();
        Host.Set(next, "m_ButtonKey", "Next");
        next.gameObject.SetActive(false);

        // Play screen.
        GameObject pause = Host.UI("Pause", left, -200, 300, typeof(Image));
        GameObject progress = Host.UI("Progress", top, 0, 84);
        for (int i = 0; i < slots.Length; i++)
        {
            GameObject bar = Host.UI("Bar" + (i + 1), progress.transform, -250 + 100 * i, 0, typeof(Image));
            Host.UI("grey", bar.transform);
        }
        Image countDown = Host.UI("CountDown", canvas, 0, 0, typeof(Image)).GetComponent<Image>();

        ContestEffectControl effectControl = Host.UI("EffectPanel", right, 300, -100, typeof(ContestEffectControl)).GetComponent<ContestEffectControl>();
        Transform categories = Host.UI("Categories", effectControl.transform, -400, 0, typeof(GridLayoutGroup)).transform;
        Host.Set(effectControl, "m_CategoryRoot", categories.gameObject);
        Host.Set(effectControl, "m_BodyEffect", Layer("BodyLayer", effectControl.transform, ContestCategory.BodyEffect, 3));
        Host.Set(effectControl, "m_SceneEffect", Layer("SceneLayer", effectControl.transform, ContestCategory.SceneEffect, 2));
        Host.Set(effectControl, "m_SceneLight", Layer("LightLayer", effectControl.transform, ContestCategory.SceneLight, 2));
        Host.Set(effectControl, "m_Interactive", Layer("InteractiveLayer", effectControl.transform, ContestCategory.Interactive, 1));
        GameObject hand = Host.UI("Hand", effectControl.transform);
        hand.SetActive(false);
        Host.Set(effectControl, "GuideHand", hand);

        VSPanelControl vsPanel = Host.UI("VSPanel", canvas, 0, 100, typeof(VSPanelControl)).GetComponent<VSPanelControl>();
        Host.Set(vsPanel, "m_MyCountry", Host.UI("MyCountry", vsPanel.transform, -200, 0, typeof(Image)).GetComponent<Image>());
        Host.Set(vsPanel, "m_OpponentCountry", Host.UI("OpponentCountry", vsPanel.transform, 200, 0, typeof(Image)).GetComponent<Image>());
        TurnPanelControl turnPanel = Host.UI("TurnPanel", canvas, 0, -100, typeof(TurnPanelControl)).GetComponent<TurnPanelControl>();
        Host.Set(turnPanel, "m_Name", Host.UI("Name", turnPanel.transform, 0, 0, typeof(Image)).GetComponent<Image>());
        turnPanel.gameObject.SetActive(false);

        // The views, then the layer that holds what is dragged.
        GameObject designObj = Host.UI("DanceDesign", canvas, 0, 0, typeof(GameDanceSelectDanceUIControl));
        ((RectTransform)designObj.transform).sizeDelta = new Vector2(1366, 768);
        GameDanceSelectDanceUIControl design = designObj.GetComponent<GameDanceSelectDanceUIControl>();
        Host.Set(design, "m_SkillItemScroll", scroll);
        Host.Set(design, "m_ShowSkillBtn", play);
        Host.Set(design, "_musicButton", music);
        Host.Set(design, "m_NextBtn", next);
        Host.Set(design, "m_SelectSkillTrans", slotRow.gameObject);
        Host.Set(design, "m_SkillsTrans", moves);
        Host.Set(design, "m_BackToStage", back);
        Host.Set(design, "m_SelectDone", done);

        ContestPlayDanceUIControl playDance = Host.UI("PlayDance", canvas, 0, 0, typeof(ContestPlayDanceUIControl)).GetComponent<ContestPlayDanceUIControl>();
        Host.Set(playDance, "pauseButton", pause);
        Host.Set(playDance, "DanceProgress", progress);
        Host.Set(playDance, "countDownImage", countDown);
        Host.Set(playDance, "selectEffectPanel", effectControl.gameObject);
        Host.Set(playDance, "effectControl", effectControl);
        Host.Set(playDance, "_vsPanelControl", vsPanel);
        Host.Set(playDance, "_turnPanelControl", turnPanel);

        GameObject dragLayer = Host.UI("DragLayer", canvas);
        Host.Set(scroll, "m_DragRootObj", dragLayer);
        foreach (GameDanceSelectSkillItemButton slot in slots)
        {
            Host.Set(slot, "m_SelectDanceUIControl", design);
            Host.Set(slot, "m_DragParent", dragLayer.transform);
        }

        ContestSceneManager manager = root.GetComponent<ContestSceneManager>();
        Host.Set(manager, "m_Stage", stage.transform);
        Host.Set(manager, "m_EffectRoot", effects.transform);
        Host.Set(manager, "m_CategoryRoot", categories);
        Host.Set(manager, "m_SelectDanceUI", design);
        Host.Set(manager, "m_PlayDanceUI", playDance);
        Host.Set(manager, "m_EffectControl", effectControl);
        root.SetActive(true);
    }

    static T Slot<T>(string name, Transform row, float x, bool locked, SkillItemType type) where T : GameDanceSelectSkillItemButton
    {
        T slot = Host.UI(name, row, x, 0, typeof(T)).GetComponent<T>();
        Image icon = Host.UI("Icon", slot.transform, 0, 0, typeof(Image)).GetComponent<Image>();
        Image fill = Host.UI("Fill", slot.transform, 0, -60, typeof(Image)).GetComponent<Image>();
        fill.fillAmount = 0;
        Host.Set(slot, "m_Icon", icon);
        Host.Set(slot, "m_DragTrans", icon.transform);
        Host.Set(slot, "m_FillImage", fill);
        Host.Set(slot, "m_Lock", Host.UI("Lock", slot.transform));
        Host.Set(slot, "m_FillMask", Host.UI("FillMask", slot.transform));
        Host.Set(slot, "m_Tip", Host.UI("Tip", slot.transform, 0, 60));
        Host.Set(slot, "m_DeleteBtn", Host.UI("Delete", slot.transform, 40, 40));
        Host.Set(slot, "m_IsLock", locked);
        Host.Set(slot, "_type", type);
        Host.Set(slot, "m_EnableBackAnimation", true);
        return slot;
    }

    /// <summary>
    /// A layer of the effect panel, out at x 211, with an item an effect of its category: "SceneLight_0", ... Layers
    /// start active: a layer opened in place of another first gets its items' handlers while it is still inactive.
    /// </summary>
    static GameObject Layer(string name, Transform panel, ContestCategory category, int count)
    {
        GameObject layer = Host.UI(name, panel, 211, -120);
        for (int i = 0; i < count; i++)
        {
            ContestEffectButton item = Host.UI(category + "_" + i, layer.transform, -300 + 100 * i, 0, typeof(ContestEffectButton)).GetComponent<ContestEffectButton>();
            Host.Set(Host.Set(item, "category", category), "index", i);
        }
        return layer;
    }

    public static void RegisterPrefabs()
    {
        Resources.RegisterPrefab("button/ContestCategoryButton", () =>
        {
            GameObject go = Host.Inactive("ContestCategoryButton", typeof(RectTransform), typeof(Image), typeof(ContestCategoryButton));
            ContestCategoryButton button = go.GetComponent<ContestCategoryButton>();
            Host.Set(button, "m_Icon", Host.UI("Icon", go.transform, 0, 0, typeof(Image)).GetComponent<Image>());
            Host.Set(button, "m_IconSelected", Host.UI("IconSelected", go.transform, 0, 0, typeof(Image)).GetComponent<Image>());
            Host.Set(button, "m_Bg", go.GetComponent<Image>());
            Host.Set(button, "m_BgSprite", Resources.Load<Sprite>("contest/category_bg"));
            Host.Set(button, "m_BgSpriteSelected", Resources.Load<Sprite>("contest/category_bg_selected"));
            return go;
        });
        Resources.RegisterPrefab("SelectDance/Skill_ItemParent", () =>
        {
            GameObject go = Host.Inactive("Skill_ItemParent", typeof(RectTransform), typeof(GameDanceSkillListItemButton));
            GameDanceSkillListItemButton item = go.GetComponent<GameDanceSkillListItemButton>();
            Host.Set(item, "m_Icon", Host.UI("Icon", go.transform, 0, 0, typeof(Image)).GetComponent<Image>());
            Image dragIcon = Host.UI("DragIcon", go.transform, 0, 0, typeof(Image)).GetComponent<Image>();
            Host.Set(item, "m_DragIcon", dragIcon);
            Host.Set(item, "m_DragImage", dragIcon);
            Host.Set(item, "m_IconTip", Host.UI("IconTip", go.transform, 0, 0, typeof(Image)).GetComponent<Image>());
            GameObject tip = Host.UI("Tip", go.transform, 0, 60);
            tip.SetActive(false);
            Host.Set(item, "m_Tip", tip);
            Host.Set(item, "m_DragTrans", go.transform);
            Host.UI("Lock", go.transform, 30, 30, typeof(GameButtonStateControl));
            return go;
        });
        Effect<ContestEffect>("BodyEffect_0", 4, new Vector3(0, 0.1f, 0), false, "Head");
        Effect<FootEffect>("BodyEffect_1", 6, Vector3.zero, true, "LeftFoot", "RightFoot");
        Effect<FootSoundControl>("BodyEffect_2", 0, Vector3.zero, true, "LeftFoot", "RightFoot");
        Effect<ContestEffect>("SceneEffect_0", 3, Vector3.zero, false);
        Effect<ContestEffect>("SceneEffect_1", 3, Vector3.zero, false);
        Effect<ContestEffect>("SceneLight_0", 20, Vector3.zero, false);
        Effect<ContestEffect>("SceneLight_1", 20, Vector3.zero, false);
        Effect<ContestEffect>("Interactive_0", 3, Vector3.zero, false);
    }

    /// <summary>An effect that lives lifeTime seconds; given bones, it keeps one object (with particles) on each.</summary>
    static void Effect<T>(string name, float lifeTime, Vector3 offset, bool flowY, params string[] bones) where T : ContestEffect
    {
        Resources.RegisterPrefab("Effect/" + name, () =>
        {
            GameObject go = Host.Inactive(name, typeof(T));
            T effect = go.GetComponent<T>();
            effect.flowCharacter = bones.Length > 0;
            effect.flowY = flowY;
            effect.flowerBoneName = bones;
            Host.Set(effect, "flowerObject", Array.ConvertAll(bones, bone => Host.Make(bone, go.transform, Vector3.zero, typeof(ParticleSystem)).transform));
            Host.Set(effect, "LiftTime", lifeTime);
            Host.Set(effect, "offSetPos", offset);
            return go;
        });
    }
}

/// <summary>
/// The engine's animation of the dancer on the stage (the clips are not here): each clip it starts, other than the one
/// it plays already, makes its feet hop three times in 1.5 s, 0.3, 1 and 2 units high, resting the last 0.1 s of each
/// hop. The clip it came on the stage with does not count.
/// </summary>
public class StageRig : MonoBehaviour
{
    static readonly float[] Peaks = { 0.3f, 1f, 2f };

    CCAnimationData m_Clip;
    float m_Time = 2;

    void Start()
    {
        m_Clip = GetComponentInChildren<CocoRoleEntity>().Animation.CurClip;
    }

    void Update()
    {
        CocoRoleEntity dancer = GetComponentInChildren<CocoRoleEntity>();
        if (dancer == null)
            return;
        if (dancer.Animation.CurClip != m_Clip)
        {
            m_Clip = dancer.Animation.CurClip;
            m_Time = 0;
        }
        if (m_Time > 1.5f)
            return;
        int hop = (int)(m_Time / 0.5f);
        float t = m_Time - hop * 0.5f;
        float y = hop < Peaks.Length && t < 0.4f ? Peaks[hop] * (float)Math.Sin(Math.PI * t / 0.4f) : 0;
        foreach (CocoRoleBoneID foot in new[] { CocoRoleBoneID.LeftFoot, CocoRoleBoneID.RightFoot })
        {
            Transform bone = dancer.Body.GetBone(foot);
            bone.localPosition = new Vector3(bone.localPosition.x, y, bone.localPosition.z);
        }
        m_Time += Time.deltaTime;
    }
}
