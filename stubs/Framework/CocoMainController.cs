// Stand-in for the maker's main controller: scenes, popups, the mini store offer, touch, the UI camera, the back key and taps.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZenmeNia
{
	/// <summary>
	/// Lives through every scene with the UI camera, the role control and the popups under it. The game's
	/// controller derives from it, adds its modules and enters the first scene. A scene hears when it is left
	/// (SceneExit), when a popup closes (PopupClose) and the back key (BackKey).
	/// </summary>
	public class CocoMainController : MonoBehaviour
	{
		[SerializeField]
		Camera m_UICamera;

		Transform m_PopupRoot;
		readonly List<GameObject> m_Popups = new List<GameObject>();

		public static CocoMainController Instance { get; private set; }

		public static Camera UICamera { get { return Instance.m_UICamera; } }

		public bool TouchEnable { get; set; } = true;

		public event Action SceneExit;

		public event Action<string> PopupClose;

		public event Action BackKey;

		/// <summary>The open popups, the top one last.</summary>
		public IList<GameObject> Popups { get { return m_Popups.AsReadOnly(); } }

		protected virtual void Awake()
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			if (m_UICamera == null)
				m_UICamera = Child("UICamera").AddComponent<Camera>();
			CocoRoot.Bind(Child("RoleControl").AddComponent<CocoRoleControl>());
			m_PopupRoot = Child("Popups").transform;
		}

		GameObject Child(string childName)
		{
			GameObject go = new GameObject(childName);
			go.transform.SetParent(transform, false);
			return go;
		}

		protected virtual void Start()
		{
		}

		protected T AddModule<T>() where T : CocoModuleBase
		{
			T module = Child(typeof(T).Name).AddComponent<T>();
			module.Init();
			return module;
		}

		/// <summary>The scene being left hears SceneExit first; the next one loads at the start of the next frame.</summary>
		public static void EnterScene(CocoSceneID sceneId)
		{
			CocoMainController controller = Instance;
			if (controller.SceneExit != null)
				controller.SceneExit();
			CocoGlobalData globalData = CocoRoot.GetInstance<CocoGlobalData>();
			globalData.BackToSceneID = globalData.CurSceneID;
			globalData.CurSceneID = sceneId;
			Debug.Log("Enter scene: " + sceneId);
			SceneManager.LoadScene(sceneId.ToString());
		}

		/// <summary>The popup's prefab from Resources, or an empty popup; its key is the file name of its path.</summary>
		public static void ShowPopup(string path, IModalMaskType maskType, CocoAudioID audio)
		{
			CocoMainController controller = Instance;
			GameObject prefab = Resources.Load<GameObject>(path);
			GameObject popup = prefab != null ? Instantiate(prefab, controller.m_PopupRoot) : controller.Child(path);
			popup.transform.SetParent(controller.m_PopupRoot, false);
			popup.name = Path.GetFileName(path);
			controller.m_Popups.Add(popup);
			Debug.Log("Popup opened: " + path + " (" + maskType + ")");
		}

		/// <summary>Closes the top popup and tells its key to PopupClose.</summary>
		public void CloseTopPopup()
		{
			if (m_Popups.Count == 0)
				return;
			GameObject popup = m_Popups[m_Popups.Count - 1];
			m_Popups.Remove(popup);
			Destroy(popup);
			Debug.Log("Popup closed: " + popup.name);
			if (PopupClose != null)
				PopupClose(popup.name);
		}

		public void ShowMiniStorePopup(CocoStoreID storeId, CocoMiniStoreOpenType openType)
		{
			ShowPopup("Popup/MiniStore_" + storeId, IModalMaskType.Masked, CocoAudioID.None);
		}

		/// <summary>True when the screen point is on an active button.</summary>
		public bool IsPointerOverUIObject(Vector2 screenPos)
		{
			foreach (CocoUINormalButton button in FindObjectsOfType<CocoUINormalButton>())
			{
				RectTransform rect = button.transform as RectTransform;
				Vector2 size = rect != null ? rect.sizeDelta : new Vector2(100, 100);
				Vector3 half = Vector3.Scale(button.transform.lossyScale, new Vector3(size.x, size.y, 0)) * 0.5f;
				Vector3 min = m_UICamera.WorldToScreenPoint(button.transform.position - half);
				Vector3 max = m_UICamera.WorldToScreenPoint(button.transform.position + half);
				if (screenPos.x >= min.x && screenPos.x <= max.x && screenPos.y >= min.y && screenPos.y <= max.y)
					return true;
			}
			return false;
		}

		protected virtual void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape) && BackKey != null)
				BackKey();
			if (Input.GetMouseButtonUp(0) && TouchEnable)
				CocoRoot.GetInstance<TapGestureSignal>().Dispatch(new TapGesture(Input.mousePosition));
		}
	}
}
