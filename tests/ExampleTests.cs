/*
 * Resets the host, sets the sound flag to 1 and runs Program.Main, then expects NextStep shown,
 * Tool at x 4 and volume 0.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExampleTests
{
	[Fact]
	public void ExampleSceneReachesItsNextStep()
	{
		Host.Reset();
		WatchVideo.soundval = 1;
		Program.Main();
		Assert.True(GameObject.Find("NextStep").activeSelf);
		Assert.Equal(4, GameObject.Find("Tool").transform.position.x);
		Assert.Equal(0, AudioListener.volume);
	}
}
