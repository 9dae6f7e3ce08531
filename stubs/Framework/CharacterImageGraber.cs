// Stand-in for the role picture grabber (not rebuilt): the picture is a blank placeholder sprite, ready one frame later.
using System;
using System.Collections;
using UnityEngine;

namespace Game
{
    public class CharacterImageGraber : MonoBehaviour
    {
        static CharacterImageGraber _instance;

        public static CharacterImageGraber Instance
        {
            get
            {
                if (!_instance)
                {
                    GameObject go = new GameObject("CharacterImageGraber");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<CharacterImageGraber>();
                }
                return _instance;
            }
        }

        /// <summary>Called once when the picture is ready, then forgotten.</summary>
        public Action m_endAction;

        public Sprite GrabSprite { get; private set; }

        public void CreateRoleAndGrabTexture()
        {
            StartCoroutine(Grab());
        }

        IEnumerator Grab()
        {
            yield return null;
            GrabSprite = Resources.Load<Sprite>("RoleImage");
            Debug.Log("Role picture grabbed");
            Action end = m_endAction;
            m_endAction = null;
            if (end != null)
                end();
        }

        public void ClearTexture()
        {
            GrabSprite = null;
        }
    }
}
