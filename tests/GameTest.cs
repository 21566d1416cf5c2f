// Base of the tests: each test starts a new game, built by the example's scenes, in a data folder
// of its own, and keeps the lines the game logs. The engine stand-in is one static world, so the
// tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Host.Log = log.Add;
	}

	protected void Start(string scene, Action beforeLoad = null)
	{
		Scenes.Start(scene, data, beforeLoad);
	}

	// The errors the scripts logged, exceptions among them.
	protected IEnumerable<string> Errors { get { return log.Where(l => l.StartsWith("Error: ")); } }

	public void Dispose()
	{
		Host.Log = Console.WriteLine;
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}
}
