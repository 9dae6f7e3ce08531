using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The start: the one object of the first scene. It makes the game's global data the framework's, adds the
    /// game's modules and enters the map.
    /// </summary>
    public class GameMainController : CocoMainController
    {
        protected override void Awake()
        {
            base.Awake();
            CocoRoot.Bind<CocoGlobalData>(CocoRoot.GetInstance<GameGlobalData>());
        }

        protected override void Start()
        {
            base.Start();
            AddModule<GameVideoModul>();
            EnterScene(CocoSceneID.Map);
        }
    }
}
