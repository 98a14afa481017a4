// Stand-in for Unity's UI and events, not Unity's code: only the members that the game's scripts,
// the start and the tests call. Nothing is drawn; a host clicks a Button with onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Scrollbar : Component
	{
		public float value;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			listeners.ForEach(call => call());
		}
	}
}

// Namespaces that the scripts name in their usings but call nothing of.
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Networking { }
