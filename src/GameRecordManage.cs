using UnityEngine;

namespace Sdk
{
    /// <summary>
    /// Records the player's dances as video; the video module makes it and binds it for the scenes.
    /// </summary>
    public class GameRecordManage : MonoBehaviour
    {
    }
}
