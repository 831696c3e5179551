// Stand-in for the Unity engine: the remaining namespaces the scripts import, so their `using` lines resolve.
namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace UnityEngine.SceneManagement { internal static class SceneManagementNamespace { } }
namespace UnityEngine.Audio { internal static class AudioNamespace { } }
namespace UnityEngine.Events { internal static class EventsNamespace { } }
namespace UnityEngine.SocialPlatforms { internal static class SocialPlatformsNamespace { } }
