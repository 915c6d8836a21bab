// Test helpers: a clean engine stand-in for each test, frames at 60 a second, and the host's start.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	/// <summary>Forgets every object, resource and input of the previous test.</summary>
	public static void Reset() { Engine.Reset(); Debug.Out = System.IO.TextWriter.Null; }

	public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.RunFrame(1f / 60f); }

	/// <summary>Starts the game exactly as the start command does, with a fresh save folder unless one is given.</summary>
	public static string Boot(string saveFolder = null, [System.Runtime.CompilerServices.CallerFilePath] string here = "")
	{
		Reset();
		// The repository (which holds Resources/) is where the tests' sources are, wherever the build output goes.
		Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..")));
		saveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		global::Boot.Start(saveFolder);
		return saveFolder;
	}
}
