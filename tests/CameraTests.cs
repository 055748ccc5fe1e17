/*
 * Both tests steer the camera only through typed drag, pinch, touch and key commands, then read
 * its transform or the fields of the scripts on it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The board camera and the test scene (level 5).
public class CameraTests
{
	[Fact]
	public void TheBoardCameraPansOnAHeldDragAndAPinchZoomsItsHeight()
	{
		Play.Start(1);
		var camera = Camera.main.transform;
		Play.Do("drag 400 300 400 300 500 300");
		Assert.True(camera.position.x < -1);
		Assert.Equal(0, camera.position.z, 3);
		Play.Do("pinch 400 300 100 200");
		// The first pinch sets the height to 6 + 15 × 50 / 100 = 13.5; the second stops at 21,
		// that is 6 + 15.
		Assert.Equal(6 + 15 * (100 - 50) / 100f, camera.position.y, 2);
		Play.Do("pinch 400 300 100 20");
		Assert.Equal(21, camera.position.y, 2);
	}

	[Fact]
	public void TheTestSceneOrbitsZoomsAndMakesMines()
	{
		Play.Start(5);
		var orbit = Camera.main.GetComponent<kameros_scriptas>();
		Assert.True(Play.Shows("10"));
		Play.Do("touch 400 300 440 300");
		// A 40-pixel touch drag turns the orbit by 40 × 10 × 0.02 = 8; the second pinch below
		// stops its distance at 5.
		Assert.Equal(40 * 10 * 0.02f, orbit.x, 2);
		Assert.Equal(-10, Camera.main.transform.position.z, 0);
		Play.Do("pinch 400 300 50 250");
		Assert.True(orbit.distance > 10);
		Play.Do("pinch 400 300 400 20");
		Assert.Equal(5, orbit.distance);
		int Mines() { return Engine.Objects.Count(o => o.name == "Mina(Clone)"); }
		Assert.Equal(1, Mines());
		Play.Do("key f");
		Assert.Equal(0, Mines());
		Play.Do("key d");
		Play.Do("key d");
		Assert.Equal(2, Mines());
		var markers = Engine.Objects.Single(o => o.name == "Trinti").GetComponent<trinti>();
		markers.endObj.position = new Vector3(6, 0, 0);
		Play.Do("wait 0.02");
		// With endObj 6 units along x, zoomNumber comes to 37.5 and the marker's z to -3.75, and
		// both are drawn on screen.
		Assert.Equal(37.5f, markers.zoomNumber, 3);
		Assert.Equal(-3.75f, markers.transform.position.z, 3);
		Assert.True(Play.Shows("inf: 8") && Play.Shows("zoom: 37.5"));
		var turns = Engine.Objects.Single(o => o.name == "DebugTestas").GetComponent<debugTestas>();
		for (int i = 0; i < 4; i++) Play.Do("key a");
		Play.Do("key s");
		Assert.Equal(new[] { 3, 1, 0, 1 }, turns.ZaidejuTuras);
		Assert.Equal(1, turns.ZaidimoTuras);
		Play.Do("key escape");
		Assert.True(Engine.QuitRequested);
	}
}
