/*
 * Drives components by hand: Begin sends Awake then Start, and Frames advances the shared static
 * clock by one second per frame before sending Update and LateUpdate. Time, Input, AdNetwork.shown
 * and AdsManager.Instance are static and shared across tests. For that reason parallel runs are
 * off, and the Ads and Orbit helpers reset the ad and input state they use before building their
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {
	static T Begin<T>(T c) where T : Component {
		c.gameObject.SendMessage("Awake");
		c.gameObject.SendMessage("Start");
		return c;
	}

	static void Frames(Component c, int n) {
		for (int i = 0; i < n; i++) {
			Time.deltaTime = 1f;
			Time.timeSinceLevelLoad += 1f;
			c.gameObject.SendMessage("Update");
			c.gameObject.SendMessage("LateUpdate");
		}
	}

	static AdsPeriodically Ads(bool withManager, bool showImmediate) {
		AdNetwork.shown.Clear();
		// Cleared so that a manager left by an earlier test cannot serve this one; without
		// withManager it stays null.
		AdsManager.Instance = null;
		GameObject g = new GameObject();
		if (withManager)
			g.AddComponent<AdsManager>();
		AdsPeriodically ads = g.AddComponent<AdsPeriodically>();
		ads.loc = Location.Game;
		ads.timeToShowAds = 3;
		ads.delayImmediate = 1;
		ads.showImmediate = showImmediate;
		return Begin(ads);
	}

	/// <summary>
	/// With timeToShowAds 3 and delayImmediate 1, the first ad is expected on frame 4, or on frame
	/// 2 with showImmediate. The next four one-second frames must then add exactly one more, again
	/// with the placement Game.
	/// </summary>
	[Theory]
	[InlineData(false, 4)]
	[InlineData(true, 2)]
	public void AdsShowEachIntervalAfterTheFirstWait(bool showImmediate, int first) {
		AdsPeriodically ads = Ads(true, showImmediate);
		Frames(ads, first - 1);
		Assert.Empty(AdNetwork.shown);
		Frames(ads, 1);
		Assert.Single(AdNetwork.shown);
		Frames(ads, 4);
		Assert.Equal(new[] { "Game", "Game" }, AdNetwork.shown);
	}

	[Fact]
	public void NoAdsManagerShowsNothingAndResetsTimer() {
		AdsPeriodically ads = Ads(false, true);
		Frames(ads, 2);
		Assert.Empty(AdNetwork.shown);
		Assert.Equal(3, ads.timeToShowAds);
	}

	[Theory]
	[InlineData(true, Market.Amazon)]
	[InlineData(true, Market.GooglePlay)]
	[InlineData(false, Market.Amazon)]
	public void BannersFollowMarket(bool withManager, Market market) {
		AdsManager.Instance = null;
		if (withManager)
			Begin(new GameObject().AddComponent<AdsManager>()).market = market;
		AmazonSwitcher amazon = new GameObject().AddComponent<AmazonSwitcher>();
		amazon.isAmazon = true;
		Begin(amazon);
		// Only a manager set to Amazon should leave the isAmazon banner active, and the plain
		// banner is expected to be active in exactly the opposite cases, including when there is
		// no manager.
		bool onAmazon = withManager && market == Market.Amazon;
		Assert.Equal(onAmazon, amazon.gameObject.activeSelf);
		Assert.Equal(!onAmazon, Begin(new GameObject().AddComponent<AmazonSwitcher>()).gameObject.activeSelf);
	}

	static CarLights Lights() {
		CarLights lights = new GameObject().AddComponent<CarLights>();
		lights.gameObject.AddComponent<RCC_CarControllerV3>();
		lights.frontLights = new GameObject();
		lights.frontLights.SetActive(false);
		lights.reverseLights = new GameObject();
		lights.brakeLights = new GameObject();
		return Begin(lights);
	}

	[Fact]
	public void ReverseWinsOverBrakeAndBrakeNeedsOverPointOne() {
		CarLights lights = Lights();
		RCC_CarControllerV3 car = lights.GetComponent<RCC_CarControllerV3>();
		car.direction = -1;
		car.brakeInput = 1;
		// The car shares the lights' object, so this frame sends Update to CarLights too.
		Frames(car, 1);
		Assert.True(lights.reverseLights.activeSelf);
		Assert.False(lights.brakeLights.activeSelf);
		car.direction = 1;
		car.brakeInput = .5f;
		Frames(car, 1);
		Assert.False(lights.reverseLights.activeSelf);
		Assert.True(lights.brakeLights.activeSelf);
		car.brakeInput = .1f;
		Frames(car, 1);
		Assert.False(lights.brakeLights.activeSelf);
	}

	[Fact]
	public void HeadlightButtonToggles() {
		CarLights lights = Lights();
		// Lights leaves the front lights inactive, so the first call is expected to turn them on
		// and the second to turn them off.
		lights.FrontLightsOn();
		Assert.True(lights.frontLights.activeSelf);
		lights.FrontLightsOn();
		Assert.False(lights.frontLights.activeSelf);
	}

	[Fact]
	public void DashboardShowsRpmAndSpeed() {
		RCC_CarControllerV3 car = new GameObject().AddComponent<RCC_CarControllerV3>();
		Dashboard dash = car.gameObject.AddComponent<Dashboard>();
		Dashboard.DeviceConfig rpm = dash.tahometer = new Dashboard.DeviceConfig { transform = new Transform(), uiPresentation = new Text() };
		Dashboard.DeviceConfig kmh = dash.speedometer = new Dashboard.DeviceConfig { transform = new Transform(), uiPresentation = new Text(), slider = new Slider { maxValue = 10 } };
		dash.barometer = new Dashboard.DeviceConfig();
		dash.speedMultiplier = 2;
		car.engineRPM = 3000;
		car.maxEngineRPM = 6000;
		car.speed = 50;
		car.maxspeed = 200;
		Frames(Begin(car), 1);
		// The stub reports angles from 0 to 360, so 270 and 315 are -90 and -45. The expected text
		// 100 is speed 50 times speedMultiplier 2, while the needle and the slider (2.5 of 10) fit
		// the unscaled quarter 50/200.
		Assert.Equal(270f, rpm.transform.eulerAngles.z, .01f);
		Assert.Equal("3000", rpm.uiPresentation.text);
		Assert.Equal(315f, kmh.transform.eulerAngles.z, .01f);
		Assert.Equal("100", kmh.uiPresentation.text);
		Assert.Equal(2.5f, kmh.slider.value);
		car.engineRPM = 9000;
		Frames(car, 1);
		Assert.Equal(180f, rpm.transform.eulerAngles.z, .01f);
		dash.tahometer = dash.speedometer = new Dashboard.DeviceConfig();
		Frames(car, 1);
	}

	[Fact]
	public void TurntableSpinsAboutUp() {
		GRCamRotate spin = new GameObject().AddComponent<GRCamRotate>();
		spin.speed = 90;
		Frames(Begin(spin), 1);
		Assert.Equal(90f, Angles(spin).y, .01f);
	}

	static Vector3 Angles(Component c) {
		return c.transform.eulerAngles;
	}

	static MouseOrbitImproved Orbit(bool useTouch, float dy) {
		Input.axes.Clear();
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, dy) } };
		GameObject cam = new GameObject();
		cam.AddComponent<Camera>();
		MouseOrbitImproved orbit = cam.AddComponent<MouseOrbitImproved>();
		orbit.target = new GameObject().transform;
		orbit.target.position = new Vector3(0, 5, 0);
		orbit.useTouch = useTouch;
		orbit.pinchSpeed = 1;
		return Begin(orbit);
	}

	[Fact]
	public void IdleOrbitsAndIgnoresTouchWithoutUseTouch() {
		MouseOrbitImproved orbit = Orbit(false, 100);
		Frames(orbit, 2);
		Vector3 p = orbit.transform.position;
		Assert.Equal(35f, Angles(orbit).y, .01f);
		Assert.Equal(10f, Angles(orbit).x, .01f);
		Assert.Equal(1.5, Math.Sqrt(p.x * p.x + (p.y - 5) * (p.y - 5) + p.z * p.z), 3);
	}

	[Fact]
	public void ScrollZoomsWithinLimits() {
		MouseOrbitImproved orbit = Orbit(false, 0);
		Input.axes["Mouse ScrollWheel"] = -.5f;
		Frames(orbit, 1);
		// Starting from the 1.5 distance seen after idle frames, scroll -0.5 is expected to give
		// 0.75 and then hold at 0.5, and scroll 4 to jump back to 1.5, so these values act as the
		// zoom limits.
		Assert.Equal(.75f, orbit.distance);
		Frames(orbit, 1);
		Assert.Equal(.5f, orbit.distance);
		Input.axes["Mouse ScrollWheel"] = 4;
		Frames(orbit, 1);
		Assert.Equal(1.5f, orbit.distance);
	}

	[Fact]
	public void DragRotatesPausesOrbitAndKeepsPitchInLimits() {
		MouseOrbitImproved orbit = Orbit(true, 100);
		Frames(orbit, 1);
		Assert.Equal(52.5f, Angles(orbit).y, .01f);
		Assert.Equal(10f, Angles(orbit).x, .01f);
		// Touch is a struct held in an array, so writing through the index changes the touch that
		// the next frame reads.
		Input.touches[0].deltaPosition = new Vector2(0, -100);
		Frames(orbit, 1);
		Assert.Equal(80f, Angles(orbit).x, .01f);
		Input.touches = new Touch[0];
		// Yaw is expected to hold at 52.5 through five touchless frames, then reach 70 two frames
		// later: one idle step of 17.5, half the 35 the idle test gains in two frames.
		Frames(orbit, 5);
		Assert.Equal(52.5f, Angles(orbit).y, .01f);
		Frames(orbit, 2);
		Assert.Equal(70f, Angles(orbit).y, .01f);
	}

	[Fact]
	public void PinchZoomsByDeltaGap() {
		MouseOrbitImproved orbit = Orbit(true, 0);
		// The first touch sits at the origin without moving, so only the second touch's delta
		// changes between frames; (3, 4) is expected to leave the distance at 1.5 and (-3, -4) to
		// bring it to 1.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved }, new Touch { position = new Vector2(100, 0), deltaPosition = new Vector2(3, 4) } };
		Frames(orbit, 1);
		Assert.Equal(1.5f, orbit.distance);
		Input.touches[1].deltaPosition = new Vector2(-3, -4);
		Frames(orbit, 1);
		Assert.Equal(1f, orbit.distance, .001f);
	}
}
