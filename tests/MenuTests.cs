using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void PlayLoadsLevelSelection () {
		Example.Open ();
		Example.Command ("tap playButton");
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}
}
