using System.IO;

using UnityEngine;
using Xunit;

// The game keeps its state in singletons, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Game.Tests
{
	/// <summary>
	/// Runs the start through the host, as a user does, and returns what it printed.
	/// </summary>
	public static class Start
	{
		public static string Run( string commands, string sysSavePath = null )
		{
			StringWriter output = new StringWriter();
			new Host( sysSavePath ).Run( new StringReader( commands ), output );
			return output.ToString();
		}
	}
}
