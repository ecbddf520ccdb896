/*
 * Drives the player, the orbiting camera and the radar arrows with scripted input frames, then
 * checks positions, playing clips, camera angles and drawn arrows. Each test builds its scene and
 * calls Scene.Activate. It then sets axes, keys or touches before Host.Step, so the next frames
 * read them. SceneTest sets a frame time of 0.02 s, so 50 steps make one second. Touches and
 * Scroll each wrap one input frame, and Close compares floats within 0.01.
 */
using UnityEngine;
using Xunit;

// Movement and its clips, the orbiting camera, the radar arrows.
public class MovementTests : SceneTest {
	
	/// <summary>
	/// Both fingers sit at height 500 and share one phase, so only their x values change the pinch
	/// spread; one frame runs after they are set.
	/// </summary>
	static void Touches (float x1, float x2, TouchPhase phase) {
		Input.SetTouches(new Touch(0, new Vector2(x1, 500), phase), new Touch(1, new Vector2(x2, 500), phase));
		Host.Step();
	}
	
	static void Close (float expected, float actual) {
		Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
	}
	
	/// <summary>
	/// The wheel value lasts exactly one frame: it is cleared after the step so later frames see no
	/// scroll.
	/// </summary>
	static void Scroll (float wheel) {
		Input.SetAxis("Mouse ScrollWheel", wheel);
		Host.Step();
		Input.SetAxis("Mouse ScrollWheel", 0);
	}
	
	[Fact]
	public void InputMovesThePlayerAndPlaysTheClipOfItsState () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		Animation clips = inv.GetComponent<PlayerAnimation>().Animation.animation;
		Scene.Activate();
		Host.Step(2);
		Assert.True(clips.IsPlaying("PlayerIdle"));
		Input.SetAxis("Vertical", 1);
		// Fifty frames of 0.02 s make one second, and the player starts at the origin, so reaching
		// z 4 means it walks 4 units per second.
		Host.Step(50);
		Near(new Vector3(0, 0, 4), inv.transform.position);
		Assert.True(clips.IsPlaying("walk"));
		Input.SetKey(KeyCode.LeftShift, true);
		Host.Step();
		Assert.True(clips.IsPlaying("Run"));
		Input.SetKey(KeyCode.LeftShift, false);
		// C replaces shift while forward is still held, giving the sneaking clip; releasing
		// Vertical while C is held gives crouching.
		Input.SetKey(KeyCode.C, true);
		Host.Step();
		Assert.True(clips.IsPlaying("Sneaking"));
		Input.SetAxis("Vertical", 0);
		Host.Step();
		Assert.True(clips.IsPlaying("Crouching"));
		Input.SetKey(KeyCode.C, false);
		Input.SetKey(KeyCode.Space, true);
		Host.Step();
		Assert.True(clips.IsPlaying("Jump_runing"));
	}
	
	[Fact]
	public void ForwardIsWhereTheMainCameraLooksAndHorizontalGoesToItsRight () {
		// The camera sits at (0, 1.5, 0) aimed along -X, so forward input walks the player 4 units
		// toward -X in one second.
		Inventory inv = Player(new Vector3(-5, 1.5f, 0));
		Scene.Activate();
		Input.SetAxis("Vertical", 1);
		Host.Step(50);
		Near(new Vector3(-4, 0, 0), inv.transform.position);
		Input.SetAxis("Vertical", 0);
		// Facing -X with Y up, the camera's right is +Z, so the second second adds 4 to z, giving
		// (-4, 0, 4).
		Input.SetAxis("Horizontal", 1);
		Host.Step(50);
		Near(new Vector3(-4, 0, 4), inv.transform.position);
	}
	
	[Fact]
	public void OnlineACopyStaysPutWhileTheOwnerMoves () {
		Online(NetworkPeerType.Server);
		Inventory inv = Player(new Vector3(0, 0, 5));
		Inventory copy = Scene.Player(new Vector3(6, 0, 6), Scene.Button(), null);
		// Clearing isMine makes this a remote copy, and the forward input must leave it exactly
		// where it started.
		copy.networkView.isMine = false;
		Scene.Activate();
		Input.SetAxis("Vertical", 1);
		Host.Step(50);
		Near(new Vector3(0, 0, 4), inv.transform.position);
		Assert.Equal(new Vector3(6, 0, 6), copy.transform.position);
	}
	
	[Fact]
	public void ASwingHoldsThePlayerAndItsClipAndADeadPlayerPlaysDeath () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		Animation clips = inv.GetComponent<PlayerAnimation>().Animation.animation;
		Scene.Activate();
		Host.Step(2);
		// The attack click comes before forward input. For the next 40 frames (0.8 s) the leg
		// attack plays over idle and the player stays at the origin; by 60 frames walking has
		// resumed.
		Scene.Click(0);
		Input.SetAxis("Vertical", 1);
		Host.Step(40);
		Assert.True(clips.IsPlaying("LegAttack"));
		Assert.True(clips.IsPlaying("PlayerIdle"));
		Near(Vector3.zero, inv.transform.position);
		Host.Step(20);
		Assert.True(clips.IsPlaying("walk"));
		inv.Heath = 0;
		Host.Step(2);
		// The position is sampled two frames after Heath reaches 0, and ten more frames must not
		// move the player.
		Vector3 at = inv.transform.position;
		Host.Step(10);
		Assert.True(inv.death);
		Assert.True(clips.IsPlaying("PlayerDeath"));
		Assert.Equal(at, inv.transform.position);
	}
	
	[Fact]
	public void OnlineTheAnimRpcPlaysTheOwnersClipsDeathIncludedAndOnlyRemoteCopiesAreDisabled () {
		Online(NetworkPeerType.Server);
		Inventory inv = Player(new Vector3(0, 0, 5));
		Animation clips = inv.GetComponent<PlayerAnimation>().Animation.animation;
		Inventory copy = Scene.Player(new Vector3(5, 0, 0), Scene.Button(), null);
		copy.networkView.isMine = false;
		Scene.Activate();
		Input.SetAxis("Vertical", 1);
		Host.Step(2);
		Assert.True(clips.IsPlaying("walk"));
		// Only the owner's PlayerAnimation stays enabled; the copy's is disabled while the owner's
		// clips still play.
		Assert.True(inv.GetComponent<PlayerAnimation>().enabled);
		Assert.False(copy.GetComponent<PlayerAnimation>().enabled);
		inv.Heath = 0;
		Host.Step(2);
		Assert.True(clips.IsPlaying("PlayerDeath"));
	}
	
	[Fact]
	public void ADragOnTheRightHalfTurnsTheCameraByItsMovesFromItsFirstFrame () {
		Inventory inv = Player(new Vector3(0, -1, 5));
		MouseOrbit orbit = Scene.Orbit(cam, inv);
		orbit.distance = 6;
		orbit.xSpeed = 150;
		orbit.ySpeed = 90;
		Scene.Activate();
		Host.Step(2);
		float yaw = orbit.x, pitch = orbit.y;
		// The Began frame only records where the finger starts: all 51.84 degrees come from the
		// six Moved frames, 6 × 8.64.
		Input.SetTouches(new Touch(0, new Vector2(1250, 420), TouchPhase.Began));
		Host.Step();
		for(int i = 1; i <= 6; i++){
			Input.SetTouches(new Touch(0, new Vector2(1250 + 12 * i, 420), TouchPhase.Moved));
			Host.Step();
		}
		// Each 12 px frame turns 12 / 25 * xSpeed * distance * 0.02 = 8.64 degrees.
		Close(yaw + 51.84f, orbit.x);
		// The finger keeps y 420, so pitch is unchanged; the camera's yaw follows orbit.x and the
		// camera stays 6 from the target.
		Close(pitch, orbit.y);
		Close(orbit.x, cam.transform.eulerAngles.y);
		Close(6, Vector3.Distance(cam.transform.position, orbit.target.position));
	}
	
	[Fact]
	public void APinchAndTheScrollWheelZoomWithinTheLimits () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		MouseOrbit orbit = Scene.Orbit(cam, inv);
		orbit.yMinLimit = 20;
		Scene.Activate();
		Host.Step(2);
		// The finger spread grows from 100 to 120 to 140 px, which must leave the distance at 9;
		// the Ended frame and the cleared touches keep later frames from pinching.
		Touches(1450, 1550, TouchPhase.Began);
		Touches(1440, 1560, TouchPhase.Moved);
		Touches(1430, 1570, TouchPhase.Moved);
		Touches(1430, 1570, TouchPhase.Ended);
		Input.SetTouches();
		Close(9, orbit.distance);
		// One wheel notch forward brings the distance from 9 to 4, and the camera is moved to
		// match.
		Scroll(1);
		Close(4, orbit.distance);
		Close(4, Vector3.Distance(cam.transform.position, orbit.target.position));
		// Overlarge scrolls either way stop at distanceMax or distanceMin.
		Scroll(-10);
		Close(orbit.distanceMax, orbit.distance);
		Scroll(10);
		Close(orbit.distanceMin, orbit.distance);
	}
	
	[Fact]
	public void ABoxBetweenPlayerAndCameraPullsTheCameraIn () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		MouseOrbit orbit = Scene.Orbit(cam, inv);
		// The wall spans z -2.75 to -2.25 and y 1 to 5, so a camera with z above -2.25 is on the
		// player's side of it.
		Scene.Box(Scene.Make("Wall"), new Vector3(0, 3, -2.5f), new Vector3(4, 4, 0.5f));
		Scene.Activate();
		Host.Step(30);
		Assert.InRange(orbit.distance, 1.5f, 2.6f);
		Assert.True(cam.transform.position.z > -2.25f);
	}
	
	[Fact]
	public void RadarArrowsPointAtSleepPointsOffScreenAndHoverOverThoseInView () {
		RadarArrows radar = Scene.Make("Radar Camera").AddComponent<RadarArrows>();
		radar.gameObject.AddComponent<Camera>();
		radar.arrow = Scene.Blank("arrow");
		// One point high above, one far to the side and behind, one straight ahead.
		foreach(Vector3 at in new Vector3[] { new Vector3(0, 100, 10), new Vector3(50, 0, -10), new Vector3(0, 0, 50) }){
			Scene.Make("Sleep point", "SleepPoint").transform.position = at;
		}
		Scene.Activate();
		Host.Step();
		Drawn[] arrows = Host.screen.FindAll(d => d.kind == "Texture" && d.texture == radar.arrow).ToArray();
		Assert.Equal(3, arrows.Length);
		// The arrows are 30 px squares: 945 plus half a width is 960, the x where the arrow for
		// the point ahead is centred, and this one sits on the top edge turned 270 degrees.
		Assert.Equal(new Rect(945, 0, 30, 30), arrows[0].rect);
		Close(270, (arrows[0].rotation + 360) % 360);
		// The side point's arrow keeps its whole 30 px inside the bounds checked, while the point
		// ahead gets an arrow hovering at x 960, turned 90 degrees.
		Close(1890, arrows[1].rect.x);
		Assert.InRange(arrows[1].rect.y, 0, 1050);
		Close(960, arrows[2].rect.x);
		Assert.InRange(arrows[2].rect.y, 100, 540 - 30);
		Close(90, arrows[2].rotation);
		// Once every sleep point is destroyed, nothing at all is drawn.
		foreach(GameObject point in GameObject.FindGameObjectsWithTag("SleepPoint")){
			Object.Destroy(point);
		}
		Host.Step(2);
		Assert.Empty(Host.screen);
	}
}
