// Stand-in for the Unity engine: the UnityEngine.Events namespace, which three part 1 files import.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
