// Stand-in for the engine's level loading (UnityEngine.SceneManagement): a level asked for loads at
// the end of the frame; the host builds it into the emptied world.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Set by the host: builds the level of that build index.
		public static Action<int> build;
		static int pending = -1;

		public static void LoadScene (int index)
		{
			pending = index;
		}

		// Loads at once: every object not kept is destroyed and the host builds the new level.
		public static void Load (int index)
		{
			pending = -1;
			Engine.Clear ();
			Application.loadedLevel = index;
			build (index);
			Console.WriteLine ("level " + index + " loaded");
		}

		internal static void EndFrame ()
		{
			if (pending >= 0)
				Load (pending);
		}
	}
}
