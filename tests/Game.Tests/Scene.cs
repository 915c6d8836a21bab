// Test helpers: a clean engine stand-in for each test, frames at 60 a second, and the host's start.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	// The game keeps its state in static fields: their first values, to start each test as a new process would.
	static readonly System.Collections.Generic.Dictionary<FieldInfo, object> sFirstValues = new System.Collections.Generic.Dictionary<FieldInfo, object>();
	static Scene()
	{
		foreach (System.Type type in typeof(clGameRefs).Assembly.GetTypes())
			if (!type.IsGenericTypeDefinition)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly) sFirstValues[field] = Copy(field.GetValue(null));
	}
	static object Copy(object value) { return value is System.Array array ? array.Clone() : value; }

	/// <summary>Forgets every object, resource and input of the previous test, and the game's static state.</summary>
	public static void Reset()
	{
		Engine.Reset();
		Debug.Out = System.IO.TextWriter.Null;
		foreach (var pair in sFirstValues) pair.Key.SetValue(null, Copy(pair.Value));
	}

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
