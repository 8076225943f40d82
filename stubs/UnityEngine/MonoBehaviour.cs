// Stand-in for the Unity engine: Unity's component base; the host plays the engine.
namespace UnityEngine
{
	/// <summary>
	/// Base class of Unity components; empty, as the host plays the engine.
	/// </summary>
	public class MonoBehaviour
	{
	}
}
