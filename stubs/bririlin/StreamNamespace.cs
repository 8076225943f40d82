// Stand-in for the maker's framework (bririlin.unity.stream): the namespace only.
namespace bririlin.unity.stream
{
	/// <summary>
	/// The game code imports this namespace but calls nothing in it; this class only makes the
	/// namespace exist.
	/// </summary>
	internal static class StreamNamespace
	{
	}
}
