using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test launches the game as a new process would, with its own save folder.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string folder = Directory.CreateTempSubdirectory ("game").FullName;
	protected GameScene s;

	protected GameTest ()
	{
		Launch ();
	}

	protected GameScene Launch (bool adsSupported = true)
	{
		s = GameScene.Build (folder);
		Advertisement.isSupported = adsSupported;
		s.Load ();
		return s;
	}

	/// <summary>Opens the character select, starts with the first character and waits out the countdown.</summary>
	protected void StartRun ()
	{
		s.bsf.Play_ofStartUpMenu ();
		s.bsf.StartGame_fromPlChooseScreen ();
		s.Wait (5.1f);
	}

	/// <summary>Starts a run, hits a wall and waits for what follows the game over.</summary>
	protected void RunIntoAWall ()
	{
		StartRun ();
		SpawnAndHit (s.gamePlay.left_walls);
		s.Wait (3.5f);
	}

	/// <summary>Activates one object of that pool, as the spawning does, and has the nearest of its tag touch the player.</summary>
	protected void SpawnAndHit (GameObject[] pool)
	{
		s.us.ActivateOneRandomGameObjectOfAnArray (pool);
		Assert.True (s.Hit (pool [0].tag));
	}

	protected static T Find<T> (string name) where T : class
	{
		return Host.allObjects.First (o => o.name == name).GetComponent<T> ();
	}

	protected static bool Logged (string text)
	{
		return UnityEngine.Debug.lines.Any (l => l.Contains (text));
	}

	public void Dispose ()
	{
		Assert.DoesNotContain (UnityEngine.Debug.lines, l => l.Contains ("Exception"));
		Directory.Delete (folder, true);
	}
}
