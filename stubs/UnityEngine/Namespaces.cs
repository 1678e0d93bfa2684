// Stand-in for Unity's UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems - not the
// real engine. src/ imports these namespaces but uses none of their members; one type each
// keeps the namespace present.
namespace UnityEngine.UI
{
	public class Text : Behaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
}
