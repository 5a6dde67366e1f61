// Stand-in for the engine's UnityEngine.Debug and the game's Mohawk.SystemCore profiler scope.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace Mohawk.SystemCore
{
	public class UnityProfileScope : IDisposable
	{
		public UnityProfileScope(string zName, bool bEnabled)
		{
		}

		public void Dispose()
		{
		}
	}
}
