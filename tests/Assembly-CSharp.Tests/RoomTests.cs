/*
 * Covers three room behaviours: stairs and a front door that refuse passage by moving message
 * objects into view, a tapping sound whose volume drifts over time, and a line drawing component
 * that waits for a renderer.
 */
using UnityEngine;
using Xunit;

// The rest of the rooms: blocked ways, the tapping sound and the line renderer experiment.
public class RoomTests : SceneTest {
	[Fact]
	public void BlockedWaysShowTheirMessages () {
		GameObject player = Room.Build();
		GameObject roanText = Room.Add("RoanText", 0, 10);
		GameObject stairs = Room.Add("Stairs", 3, 0);
		stairs.AddComponent<BoxCollider2D>();
		stairs.AddComponent<CantGoBackDownStairs>().roanText = roanText;
		GameObject text = Room.Add("Text", 0, 20);
		GameObject frontDoor = Room.Add("FrontDoor", -3, 0);
		frontDoor.AddComponent<BoxCollider2D>();
		frontDoor.AddComponent<CantGoBackOutside>().textLocation = Room.Add("TextLocation", 2, 3);

		// Walking into the stairs moves roanText into place, at a z of -3.
		Room.Tap(3, 0);
		Host.Run(3);
		Near(new Vector3(1.4f, 4.69f, -3), roanText.transform.position);
		// The front door moves roanText to a second spot and sends the Text object to
		// TextLocation's x and y, at a z of -5.
		Room.Tap(-3, 0);
		Host.Run(5);
		Near(new Vector3(1.2f, 6.7f, -3), roanText.transform.position);
		Near(new Vector3(2, 3, -5), text.transform.position);
	}

	[Fact]
	public void TappingSoundVolumeFollowsNoiseOverTime () {
		GameObject tapping = Room.Add("Tapping", 0, 0);
		AudioSource sound = tapping.AddComponent<AudioSource>();
		tapping.AddComponent<DynamicTappingSound>();
		float lowest = 1;
		float highest = 0;
		// Volume is sampled once per simulated second for twenty seconds.
		for (int second = 0; second < 20; second++) {
			Host.Run(1);
			lowest = System.Math.Min(lowest, sound.volume);
			highest = System.Math.Max(highest, sound.volume);
		}
		Assert.True(lowest >= 0 && highest <= 1);
		// The samples stay within 0 to 1 and spread by more than 0.1, so the volume changes rather
		// than holding still.
		Assert.True(highest - lowest > 0.1f);
	}

	[Fact]
	public void LineRendererTestDrawsItsLineOnlyOnTheRendererItIsGiven () {
		GameObject go = Room.Add("Line", 0, 0);
		LineRenderer line = go.AddComponent<LineRenderer>();
		LineRendererTest test = go.AddComponent<LineRendererTest>();
		Host.Step(1 / 60.0f);
		// With no renderer assigned, nothing is drawn.
		Assert.Equal(0, line.positionCount);

		test.MyLineRenderer = line;
		Host.Step(1 / 60.0f);
		// Once given one, it sets three points, places points 1 and 2 at (1,0,0) and (2,2,0), and
		// widens the line from 0.5 to 1.
		Assert.Equal(3, line.positionCount);
		Assert.Equal(new Vector3(1, 0, 0), line.GetPosition(1));
		Assert.Equal(new Vector3(2, 2, 0), line.GetPosition(2));
		Assert.Equal(0.5f, line.startWidth);
		Assert.Equal(1.0f, line.endWidth);
	}
}
