/*
 * Checks small scene behaviours one at a time: the rays that spin, the loading bar, particle
 * clean-up, terrain pieces spawning and hiding, and health loss.
 */
using UnityEngine;
using Xunit;

public class SmallPartsTests : SceneTest
{
	[Fact]
	public void RaysSpinOnlyDuringARun ()
	{
		Run ("wait 1");
		Assert.Equal (0, Obj ("Rays").transform.eulerAngles.z);
		StartRun ();
		Run ("wait 1");
		// Rays stay at 0 outside a run; one second into a run they have turned 120 degrees.
		Assert.Equal (120, Obj ("Rays").transform.eulerAngles.z, 0);
	}

	[Fact]
	public void ProgressBarStartsAtTwoTenths ()
	{
		Run ("wait 0.1");
		Assert.Equal (0.2f, Get<UISlider> ("Loading").sliderValue);
	}

	[Fact]
	public void ParticleDestructHidesItsHolder ()
	{
		StartRun ();
		Run ("touch Coins");
		Assert.True (Shown ("CoinFlash1"));
		// Destroy on the child ParticleDestruct hides its parent flash, not only the child.
		Engine.Send (Obj ("CoinFlash1").transform.Find ("ParticleDestruct").GetComponent<ParticleDestruct> (), "Destroy");
		Assert.False (Shown ("CoinFlash1"));
	}

	[Fact]
	public void TerrainLatchesCreateNewTerrainWhenSeenAndItsEndHidesIt ()
	{
		Run ("wait 0.1");
		Assert.False (Get<CubicalScript> ("TerrainPiece").CreateNewTerrain);
		// Seeing and then unseeing the piece sets CreateNewTerrain true, and it stays true after
		// the piece leaves view.
		Run ("see TerrainPiece", "unsee TerrainPiece");
		Assert.True (Get<CubicalScript> ("TerrainPiece").CreateNewTerrain);
		Engine.Send (Get<CubicalScriptDest> ("TerrainEnd"), "DestTimeInerval");
		Assert.False (Obj ("TerrainPiece").activeSelf || Obj ("TerrainEnd").activeSelf);
	}

	[Fact]
	public void PlayerHealthLowersHealth ()
	{
		ScoreManager score = Get<ScoreManager> ("GameManager");
		score._Health = 3;
		// Health 3 minus 2 leaves 1.
		score.PlayerHealth (2);
		Assert.Equal (1, score._Health);
	}
}
