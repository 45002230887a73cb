using System;
using System.IO;
using UnityEngine;

// The engine stand-in is one process-wide scene, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty engine, no game singleton, an unstarted store and PlayerPrefs
/// of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefsDir = Path.Combine(Path.GetTempPath(), "runner-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Host.Reset();
		GameGlobal.Instance = null;
		Host.PersistentDataPath = prefsDir;
		CaliIAPMAnager.isInit = 0;
		CaliIAPMAnager.Products.Clear();
	}

	public void Dispose()
	{
		if (Directory.Exists(prefsDir))
			Directory.Delete(prefsDir, true);
	}
}
