using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins with an empty scene.
public abstract class SceneTest {
	protected SceneTest () {
		// xUnit makes a new instance for each test, so every test starts from a reset engine.
		Host.Reset();
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		// Positions within 0.05 on each axis count as equal.
		Assert.InRange(actual.x, expected.x - 0.05f, expected.x + 0.05f);
		Assert.InRange(actual.y, expected.y - 0.05f, expected.y + 0.05f);
		Assert.InRange(actual.z, expected.z - 0.05f, expected.z + 0.05f);
	}
}
