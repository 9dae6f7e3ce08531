/*
 * Runs a map scene that shows two characters side by side, a large front role and a smaller back
 * role, and lets the player zoom onto the front one. CreateRole, reached through initCharacter,
 * builds both entities and gives each its own GameMapAnimationData, which FixedUpdate advances and
 * whose callback plays the next clip. Taps on the role colliders and UI button keys zoom in,
 * CloseRole zooms back out, and SwitchCharacter swaps which role is active. Which entity is in
 * front is found by comparing the gender flag saved at creation with the live one in
 * gameGlobalData. OnLoadingFinished picks and starts a tutorial story from the saved mission ID.
 */
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using Game;
using ZenmeNia;
using Anim;

public class GameMapSceneManager : GameGenericSceneBase
{
    [Inject]
    public GameMapSceneButtonSignal MapSceneSingal
    {
        get;
        set;
    }

    [Inject]
    public ZenmeNia.CocoUIButtonClickSignal ButtonClickSignal
    {
        get;
        set;
    }

    [Inject]
    public GameGlobalData m_globalData
    {
        get;
        set;
    }

    [Inject]
    public SwitchCharacterSignal SwitchCharacterSignal
    {
        get;
        set;
    }

    [Inject]
    public TapGestureSignal tapGestureSignal
    {
        get;
        set;
    }


    public GameMapUI m_mapUI;

    GameMapAnimationData m_animationData;
    [SerializeField]
    RankPopupControl m_rankPopupControl;
    public Camera m_mainCamera;
    public Camera m_uiCamera;

    /// <summary>
    /// Slides the map background left or right; its moveTime also times the delayed camera and
    /// panel changes of the zoom.
    /// </summary>
    public GameMapBackgrounMoveControl m_MoveControl;

    [SerializeField]
    private Image m_headGraberIcon;

    [SerializeField]
    private Collider m_BoyCollider;

    [SerializeField]
    private Collider m_GirlCollider;

    [SerializeField]
    private RoleScorePanelControl _roleScorePanel;

    [SerializeField]
    private RectTransform m_TrophyRoot;

    /// <summary>
    /// Gender of the front role when CreateRole ran and never updated afterwards, so comparing it
    /// with gameGlobalData.CurRoleIsGirl tells whether the two entities have swapped places.
    /// </summary>
    private bool m_curRoleIsGirl;
    public CharacterImageGraber m_graber;
    private CocoUIAnchor _CocoUIAnchor;

    [SerializeField]
    private ChallengeTrophyButton[] m_TrophyButtons;
    [SerializeField]
    private Transform m_BoyRoot;
    [SerializeField]
    private Transform m_GirlRoot;

    /// <summary>
    /// _CurrentRole and _OtherRole are fixed by CreateRole, while m_CurRole moves between them on
    /// each switch.
    /// </summary>
    private CocoRoleEntity _OtherRole;
    private CocoRoleEntity _CurrentRole;


    /// <summary>
    /// Caches the shared image grabber; CreateRole and SwitchCharacter use it to render the active
    /// role into the sprite the map UI shows.
    /// </summary>
    protected override void OnRegister()
    {
        base.OnRegister();
        m_graber = CharacterImageGraber.Instance;
    }

    /// <summary>
    /// The four handlers added here are removed one for one in RemoveListeners, which detaches them
    /// before calling the base.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        MapSceneSingal.AddListener(HandleMapSceneButtonClick);
        ButtonClickSignal.AddListener(HandleButtonClick);
        this.SwitchCharacterSignal.AddListener(SwitchCharacter);
        this.tapGestureSignal.AddListener(OnSceneTap);
    }

    protected override void RemoveListeners()
    {
        MapSceneSingal.RemoveListener(HandleMapSceneButtonClick);
        ButtonClickSignal.RemoveListener(HandleButtonClick);
        this.SwitchCharacterSignal.RemoveListener(SwitchCharacter);
        this.tapGestureSignal.RemoveListener(OnSceneTap);

        base.RemoveListeners();
    }
    protected override void Start()
    {
        base.Start();       
    }

    /// <summary>
    /// Makes the other role active: stores its id, points m_CurRole at the other entity, slides the
    /// background toward the new role's side with animation and grabs a fresh sprite. Needs
    /// CreateRole to have set both _CurrentRole and _OtherRole, since UpdateRoleSound uses both.
    /// </summary>
    public void SwitchCharacter(string id,string name)
    {

        gameGlobalData.CurGameRoleId = GetReplaceRoleId();
        
        // Toggle: if m_CurRole is the entity created as current it becomes the other one and vice
        // versa, so two switches restore the starting state.
        m_CurRole = m_CurRole == _CurrentRole ? _OtherRole : _CurrentRole;

        SetUIPosition(true);

        m_graber.CreateRoleAndGrabTexture();
        // GraberEnd hands the grabbed sprite to the map UI once the grab completes.
        m_graber.m_endAction += GraberEnd;

        if (m_mapUI != null)
        {
             m_mapUI.SwitStartSide(gameGlobalData.CurRoleIsGirl,true);
        }

        // Refreshed only when ShowCompleteTimes is above zero; the same check gates the panel in
        // initUI.
        if(_roleScorePanel && recordStateModel.ShowCompleteTimes > 0)
        {
             _roleScorePanel.RefreshScore();
        }
        // Leaves any zoomed view through CloseRole's animated path, then enables sound only on the
        // new m_CurRole.
        CloseRole();
        UpdateRoleSound();
    }

    /// <summary>
    /// Anchors the trophy root on the side of the current role's gender: female gives MiddleRight
    /// with x = -40, anything else MiddleLeft with x = 40, so the offset always points inward from
    /// the anchored edge.
    /// </summary>
    private void SetMissionRootPosition()
    {
        // The anchor component is looked up once and then cached.
        if(_CocoUIAnchor == null)
        {
             _CocoUIAnchor = m_TrophyRoot.GetComponent<CocoUIAnchor>();
        }
        RoleGender gender = gameGlobalData.CurRoleGender;

        if(gender == RoleGender.Female)
        {
            _CocoUIAnchor.anchorPos = CocoUIAnchor.AnchorPos.MiddleRight;
            m_TrophyRoot.anchoredPosition = new Vector2(-40,0);
        }
        else
        {
             _CocoUIAnchor.anchorPos = CocoUIAnchor.AnchorPos.MiddleLeft;
             m_TrophyRoot.anchoredPosition = new Vector2(40,0);
        }
    }



    /// <summary>
    /// Maps Coco to Mark and Mark to Coco; any other current id falls through to Coco.
    /// </summary>
    private GameRoleID GetReplaceRoleId()
    {
        switch (roleStateModel.curGameRoleId)
        {
            case GameRoleID.Coco:
                return GameRoleID.Mark;
            case GameRoleID.Mark:
                return GameRoleID.Coco;
        }
        return GameRoleID.Coco;
    }


    /// <summary>
    /// Points the static hand-guide delegates of both tutorial hand events at the map UI; without a
    /// map UI they are left as they were.
    /// </summary>
    private void InitFTUEAction()
    {
        if(m_mapUI == null)
            return ;

		FTUEHandCircleEvent.GuideHandToButton = m_mapUI.SetHandOnTheTarget;
		FTUEHandRectEvent.GuideHandToButton = m_mapUI.SetHandOnTheTarget;
    }

    /// <summary>
    /// CreateRole reads m_CurRole as the front entity, so it runs after the base setup.
    /// </summary>
    protected override void initCharacter()
    {
        base.initCharacter();
        CreateRole();
    }

    private void GraberEnd()
    {
        if(m_mapUI != null)
        {
            m_mapUI.SetGraber(m_graber.GrabSprite);
        }
    }

    /// <summary>
    /// Only the active role plays sounds and the other of the two entities is muted; requires
    /// CreateRole to have assigned _OtherRole.
    /// </summary>
    private void UpdateRoleSound()
    {
        m_CurRole.Animation.SetSoundEnable(true);
        CocoRoleEntity tOtherEntity = m_CurRole == _CurrentRole ? _OtherRole : _CurrentRole;
        tOtherEntity.Animation.SetSoundEnable(false);
    }

    /// <summary>
    /// Idle-cycle state for each role; null until CreateRole runs, which FixedUpdate checks for.
    /// </summary>
    private GameMapAnimationData _curRoleAnimData;
    private GameMapAnimationData _otherRoleAnimData;
    /// <summary>
    /// Builds the front role from m_CurRole and a back role from the other main-role entry, parents
    /// each under the girl or boy root by gender and starts its animation cycle.
    /// </summary>
    private void CreateRole()
    {
        Debug.LogError(">>>>> : " + gameGlobalData.CurRoleIsGirl);
        m_curRoleIsGirl = gameGlobalData.CurRoleIsGirl;
        // _CurrentRole keeps this entity for the scene's lifetime, even after SwitchCharacter
        // moves m_CurRole.
        _CurrentRole = m_CurRole;
        _CurrentRole.gameObject.SetActive(true);
        _CurrentRole.Animation.SetAnimatorController("Animator/character_base");
        _curRoleAnimData = new GameMapAnimationData(gameGlobalData.CurRoleIsGirl);
        // When the animation data signals, SwitchCurAnim plays the next clip, so the role keeps
        // cycling without further input.
        _curRoleAnimData.m_action = SwitchCurAnim;
        _CurrentRole.Animation.SetAutoSwithEnable(true);
        _CurrentRole.Animation.SetAnimationData(_curRoleAnimData);
        _CurrentRole.Animation.Play(_curRoleAnimData.GetNextAnimData());
        // A girl role goes under m_GirlRoot and a boy under m_BoyRoot, so each gender keeps its
        // side of the map whichever one is active.
        Transform tRoleRoot = m_globalData.CurRoleIsGirl ? m_GirlRoot : m_BoyRoot;
        _CurrentRole.transform.SetParent(tRoleRoot);
        _CurrentRole.transform.localEulerAngles = Vector3.zero;
        // Front role: girl at scale 2.5, boy at 2. The back role below uses 1.1 for the girl and
        // 1.3 for the boy, so the front role looks bigger.
        _CurrentRole.transform.localScale = m_globalData.CurRoleIsGirl ? Vector3.one * 2.5f : Vector3.one * 2f;
        // Front positions are girl at (-0.02, -2.38) and boy at (0.1, -2.09); CloseRole restores
        // these same values.
        Vector3 tLocalRolePos = m_globalData.CurRoleIsGirl ? new Vector3( -0.02f, -2.38f, 0): new Vector3(0.1f,-2.09f,0); 
        _CurrentRole.transform.localPosition = tLocalRolePos;
        _CurrentRole.Shadow.ShadowAngles = new Vector3(10,0,0);

        GameRoleID tCuRoleId = gameGlobalData.GetRoleId();
        // Every entry whose id differs from the current one creates or fetches a role and stores
        // it in _OtherRole, so with more than one such entry the last one wins.
        GlobalData.MainRoleNames.ForEach(x =>
        {
            if (x.First == tCuRoleId)
                return;
            
            // The back role gets its makeup data from roleInfos, hair and necklace morphs and
            // material setup before its animation starts.
            _OtherRole = roleControl.GetOrCreateMainRole(GlobalData.GetRoleConfigID(x.First), x.Second, true);
            GameCreateRoleTool.Instance.SetAllMakeupData(_OtherRole, gameGlobalData.roleInfos(x.First));
            GameCreateRoleTool.Instance.SetHairMorph(_OtherRole);
            GameCreateRoleTool.Instance.SetNecklaceMorph(_OtherRole);

            GameDressupData.ReplaceDoubleMaterials(_OtherRole,x.First);
            _OtherRole.Animation.SetAnimatorController("Animator/character_base");
            // Built with the opposite gender flag from the front role.
            _otherRoleAnimData = new GameMapAnimationData(!gameGlobalData.CurRoleIsGirl);
            _otherRoleAnimData.m_action = SwitchOtherAnim;
            _OtherRole.Animation.SetAutoSwithEnable(true);
            _OtherRole.Animation.SetAnimationData(_otherRoleAnimData);
            _OtherRole.Animation.Play(_otherRoleAnimData.GetNextAnimData());
            tRoleRoot = !m_globalData.CurRoleIsGirl ? m_GirlRoot : m_BoyRoot;
            _OtherRole.transform.SetParent(tRoleRoot);
            _OtherRole.transform.localEulerAngles = Vector3.zero;
            _OtherRole.transform.localScale = !m_globalData.CurRoleIsGirl ? Vector3.one * 1.1f : Vector3.one * 1.3f;
            // Back positions are girl at (-0.11, -0.76) and boy at (0.11, -0.80).
            tLocalRolePos = !m_globalData.CurRoleIsGirl ? new Vector3( -0.11f, -0.76f, 0): new Vector3(0.11f,-0.80f,0); 
            _OtherRole.transform.localPosition = tLocalRolePos;
            _OtherRole.Shadow.ShadowAngles = new Vector3(10,0,0);
        });
        // The background is placed without animation at scene start; SwitchCharacter passes true
        // instead.
        SetUIPosition(false);

        m_graber.CreateRoleAndGrabTexture();
        m_graber.m_endAction += GraberEnd;

        // Runs last because it needs both entities in place.
        UpdateRoleSound();
    }
    /// <summary>
    /// Plays the next clip from _otherRoleAnimData; nothing plays when _OtherRole is null.
    /// </summary>
    private void SwitchOtherAnim(GameMapAnimationData data)
    {
        if (_OtherRole != null)
        {
            _OtherRole.Animation.Play(_otherRoleAnimData.GetNextAnimData());
        } 
    }

    private void SwitchCurAnim(GameMapAnimationData data)
    {
        if (_CurrentRole != null)
        {
             _CurrentRole.Animation.Play(_curRoleAnimData.GetNextAnimData());
        } 
    }

    /// <summary>
    /// Hides the entities held in m_CurRole and _OtherRole, each only if set.
    /// </summary>
    public void HideRole()
    {
        if (m_CurRole != null)
        {
            m_CurRole.gameObject.SetActive(false);
        }
        if (_OtherRole != null)
        {
            _OtherRole.gameObject.SetActive(false);
        }
    }

    public void ShowRole()
    {
        if (m_CurRole != null)
        {
            m_CurRole.gameObject.SetActive(true);
        }
        if (_OtherRole != null)
        {
            _OtherRole.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Both getters return the entities as CreateRole assigned them; they do not follow
    /// SwitchCharacter.
    /// </summary>
    public CocoRoleEntity OtherEntity
    {
        get { return _OtherRole; }
    }

    public CocoRoleEntity CurEntity
    {

        get { return _CurrentRole; }
    }


    /// <summary>
    /// Returns m_CurRole when roleId is the current id and _OtherRole for any other id.
    /// </summary>
    public CocoRoleEntity GetCurRole(GameRoleID roleId)
    {
        if (this.roleStateModel.curGameRoleId == roleId)
        {
            return m_CurRole;
        }
        else
        {
            return _OtherRole;
        }
    }
    /// <summary>
    /// A girl role slides the background right and any other left; pWithAnim chooses animated or
    /// immediate, and the map UI head is refreshed afterwards.
    /// </summary>
    private void SetUIPosition(bool pWithAnim)
    {
         if (gameGlobalData.CurRoleIsGirl)
         {
             m_MoveControl.MoveToRight(pWithAnim);
         }
         else
         {
             m_MoveControl.MoveToLeft(pWithAnim);
         }
         
         if(m_mapUI != null)
         {
             m_mapUI.SwitchHead();
         }
       
    }

    /// <summary>
    /// Taps over UI are ignored. A ray from the main camera at the tap point is tested against the
    /// boy collider first and the girl collider only if that misses, each out to 100 units, so
    /// where both overlap the boy wins. Only a tap on the active role's own collider opens the
    /// zoomed view; taps on the other role do nothing.
    /// </summary>
    private void OnSceneTap(TapGesture pGesture)
    {
        if (CocoMainController.Instance.IsPointerOverUIObject(Input.mousePosition))
        {
            return;
        }
        Vector2 tReceiveGesturePos = pGesture.Position;

        Ray ray = m_mainCamera.ScreenPointToRay(tReceiveGesturePos);
        
        bool tClickBoyFlag = false;
        bool tClickGirlFlag = false;

        RaycastHit hit;

        if(m_BoyCollider.Raycast(ray, out hit, 100.0F))
        {
            tClickBoyFlag = true;
        }
        else if(m_GirlCollider.Raycast(ray,out hit, 100.0F))
        {
            tClickGirlFlag = true;
        }

        if(tClickBoyFlag || tClickGirlFlag)
        {
            if(gameGlobalData.CurRoleIsGirl)
            {
                if(tClickGirlFlag)
                {
                    m_MoveControl.MoveToRightEnd(true);
                    m_mapUI.ShowBase(false);
                    m_mapUI.ShowTop(true,m_graber.GrabSprite);
                }
            }
            else
            {
                if(tClickBoyFlag)
                {
                    m_mapUI.ShowBase(false);
                    m_mapUI.ShowTop(true,m_graber.GrabSprite);
                    m_MoveControl.MoveToLeftEnd(true);
                }
            }
        }

        
    }

    /// <summary>
    /// Destroys every main role except the current one, hands m_CurRole back under roleControl with
    /// a zero shadow angle before the base cleanup runs, then drops the grabbed texture.
    /// </summary>
    protected override void cleanCharacter()
    {
        GlobalData.MainRoleNames.ForEach(x =>
        {
            if (x.First == gameGlobalData.GetRoleId())
                return;
            
            roleControl.DestoryMainRole(x.First.ToString(),x.Second);
        });
        m_CurRole.transform.SetParent(this.roleControl.transform);
        m_CurRole.Shadow.ShadowAngles = Vector3.zero;
        base.cleanCharacter();

        if(m_graber != null)
        {
            m_graber.ClearTexture();
        }

    }

    /// <summary>
    /// Wires the map UI's other-entity callback, starts with the base panel shown and the top
    /// hidden, and places the start side without animation.
    /// </summary>
    protected override void initUI()
    {
        base.initUI();
        if(m_mapUI != null)
        {
            m_mapUI.m_action = GetOtherRoleEntity;
            m_mapUI.ShowBase(true);
            m_mapUI.ShowTop(false, null);
            m_mapUI.SwitStartSide(gameGlobalData.CurRoleIsGirl,false);
            m_mapUI.SetHeadActive(this.recordStateModel.HintMap);
            m_mapUI.SetChallengeButtons(GameChallengeControl.Instance.OldChallengeDatas);
        }
        // The score panel and winner crown appear only when ShowCompleteTimes is above zero; the
        // crown uses LastContesGirltWin without animation.
        if(_roleScorePanel && recordStateModel.ShowCompleteTimes > 0)
        {
            _roleScorePanel.SetPanelEnable(true);
            _roleScorePanel.ShowWinnerCorwnwithoutAnim(recordStateModel.LastContesGirltWin);
        }
    }


    /// <summary>
    /// Advances both animation cycles each physics step; their callbacks then trigger the next
    /// clip.
    /// </summary>
    void FixedUpdate()
    {
        if (_otherRoleAnimData != null)
            _otherRoleAnimData.Update();
        if(_curRoleAnimData != null)
            _curRoleAnimData.Update();
    }
    /// <summary>
    /// Sets up the tutorial hand delegates, then maps the saved MissionID to a tutorial story. IDs
    /// 2, 5 and 10 are first stepped back to 1, 4 and 9. Then 1 starts the first map story and
    /// stores its ID; 4 starts the second map story, enables HintMap and shows the head; 6 starts
    /// the after-battle-two story; 9 starts the battle-three-win story and wires the challenge
    /// popup. Those last three store the negated story ID. Example: MissionID 5 becomes 4, so the
    /// second map story runs and MissionID becomes minus its ID.
    /// </summary>
    protected override void OnLoadingFinished()
    {
        base.OnLoadingFinished();
        InitFTUEAction();

        if(m_mapUI != null)
        {
            //oneBoy true , other girl.
            m_mapUI.OnLoadFinish(!gameGlobalData.CurRoleIsGirl);
        }

        recordStateModel.FTUESceneID = CocoSceneID.Map;
        if(recordStateModel.MissionID == 2 || recordStateModel.MissionID == 5  || recordStateModel.MissionID == 10)
        {
            recordStateModel.MissionID--;
        }

        FTUEStory  tMapFTUE = null;
        if(recordStateModel.MissionID == 1)
        {
            tMapFTUE = FTUEStoryFactory.GetMapSceneFTUE();
            recordStateModel.MissionID = tMapFTUE.ID;
        }
        else if(recordStateModel.MissionID == 4)
        {
            tMapFTUE = FTUEStoryFactory.GetSecondMapSceneFTUE();
            recordStateModel.MissionID = -tMapFTUE.ID;
            recordStateModel.HintMap = true;
            if(m_mapUI != null)
            {
                m_mapUI.SetHeadActive(this.recordStateModel.HintMap);
            }
        }
        else if(recordStateModel.MissionID == 6)
        {
            tMapFTUE =  FTUEStoryFactory.GetMapSceneAfterBattleTwoFTUE();
            recordStateModel.MissionID = -tMapFTUE.ID;
        }
        else if(recordStateModel.MissionID == 9 || recordStateModel.MissionID == 10)
        {
            tMapFTUE = FTUEStoryFactory.GetBattle3WinMapFTUE();
			if(m_mapUI != null)
			{
				FTUEShowChallengePanel.m_showChallengePanel = m_mapUI.ShowChallengePopup;
			}
            recordStateModel.MissionID = -tMapFTUE.ID;
        }
        if(tMapFTUE != null)
        {
            tMapFTUE.DoNextStep(this,gameGlobalData);
        }
        if(m_mapUI != null)
        {
            // The video button shows when the mission value is beyond 4 either way: 6 or -6 shows
            // it, 4 or -4 does not.
            m_mapUI.SetVideoButtonActive(recordStateModel.MissionID > 4 || recordStateModel.MissionID < -4);
        }


        // The trophy sign is cleared right after the profile popup opens, so the trophy animation
        // shows once per sign.
        if(GlobalData.GetTrophySign)
        {
            ProfilePopup.ShowTrophyAnim = true;
            CocoMainController.ShowPopup("Prefab/ProfilePopup",IModalMaskType.Masked,CocoAudioID.None);
            GlobalData.GetTrophySign = false;
        }
    }

    /// <summary>
    /// Projects the current role's head bone from the main camera's screen space into the UI
    /// camera's world space, with z flattened to 0, to place the star.
    /// </summary>
    private void UpdateMapStarUI()
    {
        if(roleControl != null && roleControl.CurRole != null && roleControl.CurRole.Body != null)
        {
            Transform tHead = roleControl.CurRole.Body.GetBone(CocoRoleBoneID.Head);
            if(tHead != null)
            {
                Vector3 tViewPos = m_mainCamera.WorldToScreenPoint(tHead.position);
                tViewPos = m_uiCamera.ScreenToWorldPoint(tViewPos);
                tViewPos.z = 0;
                if(m_mapUI != null)
                {
                    m_mapUI.SetStarPosition(tViewPos, Vector3.zero);
                }
            }
        }
    }

    protected override void cleanUI()
    {
        base.cleanUI();
    }

    void HandleMapSceneButtonClick(CocoSceneID sceneId)
    {
        CocoMainController.EnterScene(sceneId);
    }



    /// <summary>
    /// Hides hand tips, then dispatches on the button key; Rank and any key not listed do nothing.
    /// </summary>
    void HandleButtonClick(ZenmeNia.CocoUINormalButton button)
    {
        m_mapUI.HideHandTips();
        switch (button.ButtonKey)
        {
            // Zooms onto the front role: hides the base panel, slides the background to the far
            // end on the role's side and tweens the front entity over 0.5 s, girl to scale 1.3 at
            // (-0.11, -0.78), boy to 1.1 at (0.28, -0.74).
            case "Role":
                if(m_mapUI != null)
                {
                    m_mapUI.ShowBase(false);

                    // If the live gender flag still equals the one saved in CreateRole,
                    // _CurrentRole is in front; otherwise the roles have swapped and _OtherRole
                    // is.
                    bool tIsSame = this.m_curRoleIsGirl == gameGlobalData.CurRoleIsGirl;
                    CocoRoleEntity tCurEntity = tIsSame? _CurrentRole :_OtherRole;
                    CocoRoleEntity tOtherEntity = tIsSame? _OtherRole:_CurrentRole;
                    if(gameGlobalData.CurRoleIsGirl)
                    {
                        m_MoveControl.MoveToRightEnd(true);
                        LeanTween.scale(tCurEntity.gameObject,Vector3.one * 1.3f,0.5f);
                        LeanTween.moveLocal(tCurEntity.gameObject,new Vector3( -0.11f, -0.78f, 0),0.5f);
                    }
                    else
                    {

                        m_MoveControl.MoveToLeftEnd(true);
                        LeanTween.scale(tCurEntity.gameObject,Vector3.one * 1.1f,0.5f);                   
                        LeanTween.moveLocal(tCurEntity.gameObject,new Vector3(0.28f,-0.74f,0),0.5f);
                    }

                    // Once the slide's moveTime has passed, the main camera depth goes to 10 and
                    // the top panel shows the grabbed sprite; CloseRole sets depth back to 3.
                    LeanTween.delayedCall(this.gameObject,m_MoveControl.moveTime,()=>
                    {
                        m_mainCamera.depth = 10;
                        m_mapUI.ShowTop(true,m_graber.GrabSprite);
                    });
                }
                break;
            case "CloseRole":
                CloseRole(true);
                break;
            case "MapSwitchRole":
                CocoMainController.ShowPopup("Prefab/SwitchRolePopup",IModalMaskType.Masked,CocoAudioID.None);
                break;
            case "Head":
                CocoMainController.ShowPopup("Prefab/ProfilePopup",IModalMaskType.Masked,CocoAudioID.None);
                break;
            case "Video":
                CocoMainController.ShowPopup("Map_Video",IModalMaskType.NonMasked,CocoAudioID.None);
                break;
            case "Rank":
                break;
            case "CloseRank":
                m_rankPopupControl.CloseBtnClick();
                break;
            case "Store":
                CocoMainController.ShowPopup(CocoStoreKey.MainStorePopupPath,IModalMaskType.NonMasked,CocoAudioID.None);
                break;
            case "Trophy":
                CocoMainController.ShowPopup("Popup/TrophyPopup",IModalMaskType.NonMasked,CocoAudioID.None);
                break;
        }
    }

    /// <summary>
    /// Leaves the zoomed view. Animated: the front entity tweens back over 0.5 s to its front scale
    /// and position while the back entity snaps into place, and camera depth 3 and the base panel
    /// return after moveTime. Not animated: depth and base panel return at once and both entities
    /// snap, though the background slide is still animated. Does nothing without a map UI.
    /// </summary>
    public void CloseRole(bool pUseAnim = true)
    {
        if(m_mapUI != null)
        {
            m_mapUI.ShowTop(false,null);
            if(pUseAnim)
            {
                bool tIsSame = this.m_curRoleIsGirl == gameGlobalData.CurRoleIsGirl;
                CocoRoleEntity tCurEntity = tIsSame? _CurrentRole :_OtherRole;
                CocoRoleEntity tOtherEntity = tIsSame ? _OtherRole:_CurrentRole;
                // Inside this branch the flag is true, so the ternaries always pick girl values:
                // front scale 2.5 at (-0.02, -2.38), back boy 1.3 at (0.11, -0.8).
                if(gameGlobalData.CurRoleIsGirl)
                {
                    tCurEntity.transform.localEulerAngles = Vector3.zero;
                    Vector3 tRoleScale = gameGlobalData.CurRoleIsGirl ? Vector3.one * 2.5f : Vector3.one * 2f;
                    Vector3 tLocalRolePos = gameGlobalData.CurRoleIsGirl ? new Vector3( -0.02f, -2.38f, 0): new Vector3(0.1f,-2.09f,0); 
                    tCurEntity.Shadow.ShadowAngles = new Vector3(10,0,0);

                    LeanTween.scale(tCurEntity.gameObject,tRoleScale,0.5f);
                    LeanTween.moveLocal(tCurEntity.gameObject,tLocalRolePos,0.5f);

                    tOtherEntity.transform.localEulerAngles = Vector3.zero;
                    tOtherEntity.transform.localScale = !gameGlobalData.CurRoleIsGirl ? Vector3.one * 1.1f : Vector3.one * 1.3f;
                    tLocalRolePos = !gameGlobalData.CurRoleIsGirl ? new Vector3( -0.11f, -0.76f, 0): new Vector3(0.11f,-0.8f,0); 
                    tOtherEntity.transform.localPosition = tLocalRolePos;
                    tOtherEntity.Shadow.ShadowAngles = new Vector3(10,0,0);
                    m_MoveControl.MoveToRight(true);
                }
                else
                {

                    // In this branch the flag is false, so boy values apply: front scale 2 at
                    // (0.1, -2.09), back girl 1.1 at (-0.11, -0.76).
                    tCurEntity.transform.localEulerAngles = Vector3.zero;
                    Vector3 tRoleScale = gameGlobalData.CurRoleIsGirl ? Vector3.one * 2.5f : Vector3.one * 2f;
                    Vector3 tLocalRolePos = gameGlobalData.CurRoleIsGirl ? new Vector3( -0.02f, -2.38f, 0): new Vector3(0.1f,-2.09f,0); 
                    tCurEntity.Shadow.ShadowAngles = new Vector3(10,0,0);

                    LeanTween.scale(tCurEntity.gameObject,tRoleScale,0.5f);
                    LeanTween.moveLocal(tCurEntity.gameObject,tLocalRolePos,0.5f);

                    tOtherEntity.transform.localEulerAngles = Vector3.zero;
                    tOtherEntity.transform.localScale = !gameGlobalData.CurRoleIsGirl ? Vector3.one * 1.1f : Vector3.one * 1.3f;
                    tLocalRolePos = !gameGlobalData.CurRoleIsGirl ? new Vector3( -0.11f, -0.76f, 0): new Vector3(0.11f,-0.8f,0); 
                    tOtherEntity.transform.localPosition = tLocalRolePos;
                    tOtherEntity.Shadow.ShadowAngles = new Vector3(10,0,0);
                    m_MoveControl.MoveToLeft(true);
                }

                LeanTween.delayedCall(this.gameObject,m_MoveControl.moveTime,()=>
                {
                    m_mainCamera.depth = 3;
                    m_mapUI.ShowBase(true);
                });
            }
            else
            {
                // Restores camera depth and the base panel at once instead of after the slide.
                m_mainCamera.depth = 3;
                m_mapUI.ShowBase(true);

                bool tIsSame = this.m_curRoleIsGirl == gameGlobalData.CurRoleIsGirl;
                CocoRoleEntity tCurEntity = tIsSame? _CurrentRole :_OtherRole;
                CocoRoleEntity tOtherEntity = tIsSame ? _OtherRole:_CurrentRole;
                if(gameGlobalData.CurRoleIsGirl)
                {
                    tCurEntity.transform.localEulerAngles = Vector3.zero;
                    tCurEntity.transform.localScale = gameGlobalData.CurRoleIsGirl ? Vector3.one * 2.5f : Vector3.one * 2f;
                    Vector3 tLocalRolePos = gameGlobalData.CurRoleIsGirl ? new Vector3( -0.02f, -2.38f, 0): new Vector3(0.1f,-2.09f,0); 
                    tCurEntity.transform.localPosition = tLocalRolePos;
                    tCurEntity.Shadow.ShadowAngles = new Vector3(10,0,0);

                    tOtherEntity.transform.localEulerAngles = Vector3.zero;
                    tOtherEntity.transform.localScale = !gameGlobalData.CurRoleIsGirl ? Vector3.one * 1.1f : Vector3.one * 1.3f;
                    tLocalRolePos = !gameGlobalData.CurRoleIsGirl ? new Vector3( -0.11f, -0.76f, 0): new Vector3(0.11f,-0.8f,0); 
                    tOtherEntity.transform.localPosition = tLocalRolePos;
                    tOtherEntity.Shadow.ShadowAngles = new Vector3(10,0,0);
                    m_MoveControl.MoveToRight(true);
                }
                else
                {

                    tCurEntity.transform.localEulerAngles = Vector3.zero;
                    tCurEntity.transform.localScale = gameGlobalData.CurRoleIsGirl ? Vector3.one * 2.5f : Vector3.one * 2f;
                    Vector3 tLocalRolePos = gameGlobalData.CurRoleIsGirl ? new Vector3( -0.02f, -2.38f, 0): new Vector3(0.1f,-2.09f,0); 
                    tCurEntity.transform.localPosition = tLocalRolePos;
                    tCurEntity.Shadow.ShadowAngles = new Vector3(10,0,0);

                    tOtherEntity.transform.localEulerAngles = Vector3.zero;
                    tOtherEntity.transform.localScale = !gameGlobalData.CurRoleIsGirl ? Vector3.one * 1.1f : Vector3.one * 1.3f;
                    tLocalRolePos = !gameGlobalData.CurRoleIsGirl ? new Vector3( -0.11f, -0.76f, 0): new Vector3(0.11f,-0.8f,0); 
                    tOtherEntity.transform.localPosition = tLocalRolePos;
                    tOtherEntity.Shadow.ShadowAngles = new Vector3(10,0,0);
 

                    m_MoveControl.MoveToLeft(true);

                }
            }


        }

    }

    /// <summary>
    /// Only closing the main store refreshes the map's scene locks; other popup keys are ignored.
    /// </summary>
    protected override void OnPopupClose(string key)
    {
        if (key == "MainStore")
        {
            m_mapUI.UpateSceneLock();
        }
    }

    /// <summary>
    /// Returns the back entity by the same saved-versus-live gender comparison used for the zoom;
    /// initUI hands this method to the map UI.
    /// </summary>
    private CocoRoleEntity GetOtherRoleEntity()
    {
        bool tIsSame = this.m_curRoleIsGirl == gameGlobalData.CurRoleIsGirl;
        return tIsSame? _OtherRole :_CurrentRole;
    }

    /// <summary>
    /// Back first leaves the zoomed view when the top panel is showing; only otherwise does the
    /// base back handling run.
    /// </summary>
    protected override void OnBackButtonClick()
    {
        if(m_mapUI.CheckTopIsShow())
        {
            CloseRole();
        }
        else
        {
            base.OnBackButtonClick();
        }
    }
}
