// Plain stand-in for the Unity engine's UnityEngine.UI (not the engine rebuilt; no rendering): widgets holding the
// values the scripts set and read; a click is button.onClick.Invoke(), typing is setting InputField.text.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>
	/// Widgets only hold the values that scripts set and read; no drawing, layout or input handling
	/// runs.
	/// </summary>
	public class Graphic : MonoBehaviour
	{
		[SerializeField]
		Color _color = Color.white;
		[SerializeField]
		bool _raycastTarget = true;

		public Color color { get { return _color; } set { _color = value; } }
		public bool raycastTarget { get { return _raycastTarget; } set { _raycastTarget = value; } }
	}

	public class Image : Graphic
	{
		[SerializeField]
		Sprite _sprite;

		public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
	}

	public class Text : Graphic
	{
		[SerializeField]
		string _text = "";

		/// <summary>
		/// Null is stored as null here, unlike Unity, whose Text turns null into an empty string.
		/// </summary>
		public string text { get { return _text; } set { _text = value; } }
	}

	public class Selectable : MonoBehaviour
	{
		[SerializeField]
		bool _interactable = true;

		public bool interactable { get { return _interactable; } set { _interactable = value; } }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField]
		ButtonClickedEvent _onClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }
	}

	public class InputField : Selectable
	{
		[SerializeField]
		string _text = "";

		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField]
			string _text;

			public OptionData(string text)
			{
				_text = text;
			}

			public string text { get { return _text; } set { _text = value; } }
		}

		[SerializeField]
		List<OptionData> _options = new List<OptionData>();
		[SerializeField]
		int _value;

		public List<OptionData> options { get { return _options; } set { _options = value; } }

		// the chosen option's index, kept within the options
		public int value
		{
			get { return _value; }
			// Unlike Unity's Dropdown, setting this fires no onValueChanged event and refreshes no
			// caption.
			set { _value = Math.Max(0, Math.Min(value, _options.Count - 1)); }
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		[SerializeField]
		RectTransform _content;

		public RectTransform content { get { return _content; } set { _content = value; } }
	}

	public class LayoutGroup : MonoBehaviour
	{
		[SerializeField]
		RectOffset _padding = new RectOffset();

		public RectOffset padding { get { return _padding; } set { _padding = value; } }
	}

	public class VerticalLayoutGroup : LayoutGroup
	{
	}
}
