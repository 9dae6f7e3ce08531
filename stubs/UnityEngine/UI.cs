// Stand-in for Unity's UI and event system: Image, ScrollRect, GridLayoutGroup, pointer and drag events.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }

		public Material material { get; set; }

		public float fillAmount { get; set; } = 1f;

		/// <summary>The art is a blank placeholder with no size of its own, so the size stays.</summary>
		public void SetNativeSize()
		{
		}
	}

	public class ScrollRect : MonoBehaviour
	{
	}

	/// <summary>Lays its active children out in one row, cell after cell, after every frame's updates.</summary>
	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 cellSize = new Vector2(100, 100);
		public Vector2 spacing;

		void LateUpdate()
		{
			int i = 0;
			foreach (Transform child in transform)
			{
				if (!child.gameObject.activeSelf)
					continue;
				child.localPosition = new Vector3((cellSize.x + spacing.x) * i + cellSize.x / 2, child.localPosition.y, child.localPosition.z);
				i++;
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position { get; set; }
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	/// <summary>
	/// Sends the pointer events of a touch to an object, as the engine's event system does after it has found
	/// the object under the finger: a click is a press, a frame, a release and a click; a drag runs from where
	/// the object is on the screen to the end point in steps of one frame.
	/// </summary>
	public static class EventSystem
	{
		public static void Click(GameObject target, Camera camera)
		{
			PointerEventData data = new PointerEventData { position = camera.WorldToScreenPoint(target.transform.position) };
			Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
			Engine.Frames(1);
			Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
			Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
		}

		public static void Drag(GameObject target, Camera camera, Vector2 end, int steps)
		{
			Vector2 start = camera.WorldToScreenPoint(target.transform.position);
			PointerEventData data = new PointerEventData { position = start };
			Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
			Send<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
			for (int i = 1; i <= steps; i++)
			{
				Engine.Frames(1);
				float k = (float)i / steps;
				data.position = new Vector2(start.x + (end.x - start.x) * k, start.y + (end.y - start.y) * k);
				Send<IDragHandler>(target, h => h.OnDrag(data));
			}
			Send<IEndDragHandler>(target, h => h.OnEndDrag(data));
			Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
		}

		/// <summary>To the nearest object from the target up that handles the event.</summary>
		static void Send<T>(GameObject target, System.Action<T> send)
		{
			for (Transform t = target.transform; t != null && target.activeInHierarchy; t = t.parent)
			{
				T[] handlers = t.gameObject.GetComponents<T>();
				foreach (T handler in handlers)
					send(handler);
				if (handlers.Length > 0)
					return;
			}
		}
	}
}
