// Plays the engine's part: builds the scene as the inspector would, then runs its frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Keeps each object made through Add in scene so that All can send a lifecycle message to every
// component of each, in creation order. After wiring ads, banners, a car with lights and
// dashboard, a turntable and an orbiting camera, it sends Awake to all objects before any Start,
// so AdsManager.Instance is set by then. It then runs 20 half-second frames of scripted car input,
// each followed by Update then LateUpdate, and prints the state every second frame.
List<GameObject> scene = new List<GameObject>();
GameObject Add() {
    GameObject g = new GameObject();
    scene.Add(g);
    return g;
}
void All(string message) {
    foreach (GameObject g in scene)
        g.SendMessage(message);
}
string On(GameObject g) { return g.activeSelf ? "on" : "off"; }

AdsManager ads = Add().AddComponent<AdsManager>();
// An optional first argument is parsed case-sensitively as a Market, such as Amazon; text that
// matches no member or number makes Enum.Parse throw.
ads.market = args.Length > 0 ? Enum.Parse<Market>(args[0]) : Market.GooglePlay;
AdsPeriodically periodic = ads.gameObject.AddComponent<AdsPeriodically>();
periodic.loc = Location.Menu;
periodic.timeToShowAds = 3;
periodic.showImmediate = true;
periodic.delayImmediate = 1;
AmazonSwitcher amazonBanner = Add().AddComponent<AmazonSwitcher>();
amazonBanner.isAmazon = true;
AmazonSwitcher otherBanner = Add().AddComponent<AmazonSwitcher>();

GameObject car = Add();
RCC_CarControllerV3 rcc = car.AddComponent<RCC_CarControllerV3>();
rcc.maxEngineRPM = 6000;
rcc.maxspeed = 200;
CarLights lights = car.AddComponent<CarLights>();
// These are made with new rather than Add, so they stay out of scene and are never sent messages;
// only their active flags are read.
lights.frontLights = new GameObject();
lights.frontLights.SetActive(false);
lights.brakeLights = new GameObject();
lights.reverseLights = new GameObject();
Dashboard dash = car.AddComponent<Dashboard>();
dash.tahometer = new Dashboard.DeviceConfig { transform = new GameObject().transform, uiPresentation = new GameObject().AddComponent<Text>() };
dash.speedometer = new Dashboard.DeviceConfig { transform = new GameObject().transform, uiPresentation = new GameObject().AddComponent<Text>(), slider = new GameObject().AddComponent<Slider>() };
dash.barometer = new Dashboard.DeviceConfig();

GRCamRotate turntable = Add().AddComponent<GRCamRotate>();
turntable.speed = 30;
GameObject cam = Add();
cam.AddComponent<Camera>();
MouseOrbitImproved orbit = cam.AddComponent<MouseOrbitImproved>();
orbit.target = car.transform;
orbit.useTouch = true;

All("Awake");
All("Start");
for (int frame = 1; frame <= 20; frame++) {
    float t = frame * .5f;
    Time.deltaTime = .5f;
    Time.timeSinceLevelLoad = t;
    // Speeds up for 4 s, brakes for 2 s, then reverses.
    rcc.brakeInput = t > 4 && t <= 6 ? 1 : 0;
    rcc.direction = t > 6 ? -1 : 1;
    // 25t reaches 100 at t = 4, falls 50 per second to 0 at t = 6, then rises 5 per second in
    // reverse, giving 20 at t = 10.
    rcc.speed = t <= 4 ? 25 * t : t <= 6 ? 100 - 50 * (t - 4) : 5 * (t - 6);
    rcc.engineRPM = 800 + rcc.speed * 25;
    if (t == 3)
        lights.FrontLightsOn();
    // Only t = 2 gets a drag; other frames use an empty array rather than null, since the stub's
    // touchCount reads its Length.
    Input.touches = t == 2 ? new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -5) } } : new Touch[0];
    All("Update");
    All("LateUpdate");
    if (frame % 2 == 0) {
        Vector3 p = cam.transform.position;
        Console.WriteLine($"{t}s lights front {On(lights.frontLights)} brake {On(lights.brakeLights)} reverse {On(lights.reverseLights)}"
            + $" | rpm {dash.tahometer.uiPresentation.text} at {dash.tahometer.transform.eulerAngles.z:F0} | speed {dash.speedometer.uiPresentation.text}"
            + $" at {dash.speedometer.transform.eulerAngles.z:F0}, slider {dash.speedometer.slider.value:F2}"
            + $" | camera ({p.x:F2}, {p.y:F2}, {p.z:F2}) | turntable {turntable.transform.eulerAngles.y:F0}"
            + $" | banners amazon {On(amazonBanner.gameObject)} other {On(otherBanner.gameObject)}");
    }
}
