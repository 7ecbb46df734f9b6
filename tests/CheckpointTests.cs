using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CheckpointTests
{
	public CheckpointTests()
	{
		Scene.Clear();
		PlayerPrefs.DeleteAll();
		CarMain1.time = 0f;
		CarMain1.score = 0;
	}

	[Fact]
	public void PlayerCarEnteringClear1AddsTimeAndScore()
	{
		GameObject trigger = new GameObject("checkpoint trigger");
		clear1 checkpoint = trigger.AddComponent<clear1>();
		checkpoint.checkpoint = new GameObject("checkpoint");
		GameObject boat = new GameObject("boat");
		boat.tag = "PlayerCar";
		Collider hull = boat.AddComponent<Collider>();
		Scene.Frame(0.1f);

		trigger.SendMessage("OnTriggerEnter", hull);

		Assert.Equal(10, CarMain1.score);
		Assert.Equal(10f, CarMain1.time);
	}
}
