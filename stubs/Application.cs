// Stand-in for the Unity engine's Application (UnityEngine, 4.x API) and for the web page that
// hosts the game: a scene load takes effect at the end of the frame, and what the game hands the
// page (ExternalEval, ExternalCall) is printed as "page SCRIPT" instead of being run by a browser.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.Pending = name; }

		public static void ExternalEval(string script) { Engine.Print("page " + script); }

		// Written as the page would run it: the function called with the arguments, strings quoted.
		public static void ExternalCall(string functionName, params object[] args)
		{
			var values = new List<string>();
			foreach (object arg in args) values.Add(arg is string ? "\"" + arg + "\"" : arg + "");
			Engine.Print("page " + functionName + "(" + string.Join(",", values) + ")");
		}
	}
}
