// Stand-in for the Unity engine: the remaining namespaces the scripts import, so their `using` lines resolve,
// and the EventTrigger that hands a UI element's pointer-down and pointer-up to the receivers the scene wires.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public enum EventTriggerType { PointerDown, PointerUp }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent
		{
			List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>>();
			public void AddListener(Action<BaseEventData> call) { listeners.Add(call); }
			public void Invoke(BaseEventData data) { listeners.ForEach(l => l(data)); }
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			triggers.FindAll(t => t.eventID == id).ForEach(t => t.callback.Invoke(eventData));
		}
	}
}

namespace UnityEngine.SceneManagement { internal static class SceneManagementNamespace { } }
namespace UnityEngine.Audio { internal static class AudioNamespace { } }
namespace UnityEngine.Events { internal static class EventsNamespace { } }
namespace UnityEngine.SocialPlatforms { internal static class SocialPlatformsNamespace { } }
