using UnityEngine;
using Xunit;

public class RunnerTests : Scene {
	[Fact]
	public void RunsAlongTheBlocksAndJumpsOnUp() {
		Floor(-5, 40);
		RunnerController runner = Runner(0);
		Host.Frame(5);
		// 13 in its direction, times the 1.1 the script gives every run over Blocks.
		Assert.Equal(13 * 1.1f, runner.rigidbody.velocity.x, 3);
		Assert.Equal(0f, runner.rigidbody.velocity.y, 3);
		Assert.Equal("Running", Clip(runner));

		Host.axes["Vertical"] = 1;
		Host.Frame(2);
		Assert.Contains(runner.jumpSound, Host.played);
		Assert.True(runner.rigidbody.velocity.y > 15);
		Host.axes["Vertical"] = 0;
		Host.Frame(10);
		Assert.True(runner.transform.position.y > 3);
		Assert.Equal("fly", Clip(runner));
	}
}
