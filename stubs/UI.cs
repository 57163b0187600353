// Stand-in for Unity's UI, event-system and event types that the game's scripts use: they keep
// what is set on them; nothing is drawn. A host presses the pointer handlers itself.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
		public Color color = new Color (1, 1, 1);
	}

	/// <summary>Setting a new value calls what onValueChanged is wired to, as a slider does.</summary>
	public class Slider : MonoBehaviour
	{
		public class SliderEvent : UnityEvent<float> { }

		public bool interactable = true;
		public readonly SliderEvent onValueChanged = new SliderEvent ();
		private float current;

		public float value {
			get { return current; }
			set {
				if (current == value) return;
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) { listeners.Add (call); }

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners) call (arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public int pointerId;
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by GamePlayRelated's using directive only; it has no members.</summary>
	public static class SceneManager { }
}
