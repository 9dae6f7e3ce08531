// Stand-in for the maker's UI parts: the button, the scroll list, the drag-out list button and the screen anchor.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TabTale;

namespace ZenmeNia
{
	/// <summary>A press shrinks it a little; a click dispatches CocoUIButtonClickSignal with the button. No input while touch is off.</summary>
	public class CocoUINormalButton : GameView, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
	{
		[SerializeField]
		string m_ButtonKey;

		Vector3 m_NormalScale;
		bool m_Pressed;

		public string ButtonKey { get { return m_ButtonKey; } }

		public void OnPointerDown(PointerEventData eventData)
		{
			if (CocoMainController.Instance.TouchEnable)
				OnButtonPress(true);
		}

		public void OnPointerUp(PointerEventData eventData) { OnButtonPress(false); }

		public void OnPointerClick(PointerEventData eventData)
		{
			if (CocoMainController.Instance.TouchEnable)
				OnClick();
		}

		protected virtual void OnButtonPress(bool press)
		{
			if (press == m_Pressed)
				return;
			m_Pressed = press;
			if (press)
				m_NormalScale = transform.localScale;
			transform.localScale = press ? m_NormalScale * 0.9f : m_NormalScale;
		}

		protected virtual void OnClick()
		{
			Debug.Log("Button clicked: " + name);
			CocoRoot.GetInstance<CocoUIButtonClickSignal>().Dispatch(this);
		}
	}

	public enum DragMoveType
	{
		None,
		Horizontal,
		Vertical,
	}

	/// <summary>A list in a row under GridGroup; a drag along DragType scrolls it; DragRootObj holds what is dragged out of it.</summary>
	public class CocoScrollControl : MonoBehaviour
	{
		[SerializeField]
		ScrollRect m_ScrollRect;
		[SerializeField]
		GridLayoutGroup m_GridGroup;
		[SerializeField]
		GameObject m_DragRootObj;

		Vector2 m_LastDragPos;

		public ScrollRect ScrollRect { get { return m_ScrollRect; } }

		public GridLayoutGroup GridGroup { get { return m_GridGroup; } }

		public GameObject DragRootObj { get { return m_DragRootObj; } }

		public DragMoveType DragType { get { return DragMoveType.Horizontal; } }

		public void Clear()
		{
			foreach (Transform child in m_GridGroup.transform)
				Destroy(child.gameObject);
		}

		/// <summary>The content is as wide as its cells.</summary>
		public void InitSize()
		{
			RectTransform content = m_GridGroup.transform as RectTransform;
			if (content != null)
				content.sizeDelta = new Vector2(m_GridGroup.transform.childCount * (m_GridGroup.cellSize.x + m_GridGroup.spacing.x), m_GridGroup.cellSize.y);
		}

		public void SetGridEnable(bool enable) { m_GridGroup.enabled = enable; }

		public void OnDragStart(PointerEventData eventData) { m_LastDragPos = eventData.position; }

		/// <summary>Moves the content along x with the finger.</summary>
		public void OnDrag(PointerEventData eventData)
		{
			if (!m_ScrollRect.enabled)
				return;
			Transform content = m_GridGroup.transform;
			float worldDelta = (CCTool.GetScreenToUIWorldPos(eventData.position) - CCTool.GetScreenToUIWorldPos(m_LastDragPos)).x;
			m_LastDragPos = eventData.position;
			content.SetLocal_X(content.localPosition.x + worldDelta / content.lossyScale.x);
		}
	}

	/// <summary>
	/// A list button whose drag either scrolls its list (along the list's DragType) or lifts m_DragTrans out of it
	/// (along m_DefaultDragType), as the first movement of the drag decides. Let go, the lifted part goes back.
	/// </summary>
	public class CocoScrollDragButton : CocoUINormalButton, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField]
		protected Transform m_DragTrans;
		[SerializeField]
		protected CocoScrollControl m_ScrollView;
		[SerializeField]
		protected bool m_EnableMove = true;
		[SerializeField]
		protected DragMoveType m_DefaultDragType = DragMoveType.Vertical;

		protected bool m_InDrag;
		protected bool m_EnableSetPos;
		protected int startSiblingIndex;
		Transform m_DragParent;
		Vector3 m_DragLocalPos;

		protected DragMoveType CurMoveType { get; set; }

		protected Vector2 DragStartPos { get; private set; }

		public void OnBeginDrag(PointerEventData eventData)
		{
			if (m_InDrag || !CocoMainController.Instance.TouchEnable)
				return;
			if (m_ScrollView == null)
				m_ScrollView = GetComponentInParent<CocoScrollControl>();
			m_InDrag = true;
			m_EnableSetPos = false;
			CurMoveType = DragMoveType.None;
			DragStartPos = eventData.position;
			m_DragParent = m_DragTrans.parent;
			m_DragLocalPos = m_DragTrans.localPosition;
			startSiblingIndex = m_DragTrans.GetSiblingIndex();
		}

		public void OnDrag(PointerEventData eventData) { OnCCDragMove(eventData); }

		public void OnEndDrag(PointerEventData eventData)
		{
			if (m_InDrag)
				OnCCDragEnd(eventData);
		}

		/// <summary>Along x or along y, whichever the finger moved more.</summary>
		protected DragMoveType GetMoveType(Vector2 startPos, Vector2 curPos)
		{
			return Mathf.Abs(curPos.x - startPos.x) >= Mathf.Abs(curPos.y - startPos.y) ? DragMoveType.Horizontal : DragMoveType.Vertical;
		}

		protected virtual void OnCCDragMove(PointerEventData eventData)
		{
			if (!m_InDrag)
				return;
			if (CurMoveType == DragMoveType.None)
			{
				CurMoveType = GetMoveType(DragStartPos, eventData.position);
				if (CurMoveType == m_DefaultDragType)
				{
					m_DragTrans.SetParent(m_ScrollView.DragRootObj.transform);
					OnStartDarg();
				}
				else
				{
					m_ScrollView.OnDragStart(eventData);
				}
			}
			else if (CurMoveType == m_DefaultDragType)
			{
				if (m_EnableSetPos)
					m_DragTrans.position = CCTool.GetScreenToUIWorldPos(eventData.position);
			}
			else
			{
				m_ScrollView.OnDrag(eventData);
			}
		}

		/// <summary>The lifted part follows the finger from now on.</summary>
		protected virtual void OnStartDarg()
		{
			m_EnableSetPos = true;
			OnButtonPress(false);
		}

		/// <summary>Puts the lifted part back where it was in the list; the event may be null.</summary>
		protected virtual void OnCCDragEnd(PointerEventData eventData)
		{
			if (!m_InDrag)
				return;
			if (m_DragTrans.parent != m_DragParent)
			{
				m_DragTrans.SetParent(m_DragParent);
				m_DragTrans.SetSiblingIndex(startSiblingIndex);
				m_DragTrans.localPosition = m_DragLocalPos;
			}
			OnMoveBackFinish();
		}

		protected virtual void OnMoveBackFinish()
		{
			m_InDrag = false;
			m_EnableSetPos = false;
			CurMoveType = DragMoveType.None;
		}
	}

	/// <summary>Which screen edge a UI part keeps to.</summary>
	public class CocoUIAnchor : MonoBehaviour
	{
		public enum AnchorPos
		{
			MiddleLeft,
			MiddleRight,
		}

		public AnchorPos anchorPos { get; set; }
	}
}
