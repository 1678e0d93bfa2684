using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FirstLaunchTests : GameTest
{
	[Fact]
	public void FirstLaunchReachesTheMenuWithStartingCoins()
	{
		LaunchToMenu();
		Assert.Equal("RunScene", SceneManager.GetActiveScene().name);
		Assert.Equal(300, GameControl.control.TotalCoins);
	}
}
