/*
 * Drives the game headlessly through Host with scripted text commands, then checks the scene,
 * saved PlayerPrefs, wheel collider values, recorded GUI draws and console output. A static
 * constructor starts a loopback HTTP server and makes it HttpClient's default proxy, so web
 * requests made through WWW are answered from the ads table instead of the network. Each test
 * instance clears saved prefs and captures Console output, so output assertions see only that
 * test's prints. Tests run one at a time because the ads table, PlayerPrefs, GUI.drawn,
 * Application.quit and Console.Out are shared static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Keys are the request target the proxy receives, which for a proxied request is the absolute
	/// URL, for example the full address of rally.txt; a missing key is answered with 404.
	/// </summary>
	static Dictionary<string, byte[]> ads = new Dictionary<string, byte[]>();
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets an empty writer.
	/// </summary>
	StringWriter output = new StringWriter();

	static GameTests()
	{
		// Port 0 lets the OS pick a free port, read back from LocalEndpoint below.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		// HttpClient instances that use the default proxy now send every request to this listener,
		// whatever host the URL names.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		new Thread(() =>
		{
			// Serves one connection at a time, forever; IsBackground keeps this thread from
			// holding the test process open.
			for (;;)
				using (TcpClient client = server.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream);
					// The second space-separated token of the request line is the target used as
					// the lookup key.
					bool found = ads.TryGetValue(reader.ReadLine().Split(' ')[1], out byte[] body);
					// Reads and discards headers up to the blank line that ends them; ReadLine
					// strips the CRLF, so that line reads as "".
					while (reader.ReadLine() != "") { }
					// Content-Length plus Connection: close tells the client where the body ends;
					// a 404 has an empty body, which makes WWW's GET throw and WWW keep its
					// default text and texture.
					stream.Write(Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + (found ? body.Length : 0) + "\r\nConnection: close\r\n\r\n"));
					if (found)
						stream.Write(body);
				}
		}) { IsBackground = true }.Start();
	}

	public GameTests()
	{
		// Saved progress, control choice and launch counts would otherwise leak from earlier
		// tests.
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	/// <summary>
	/// The first word of start is the scene to load and the optional second word is passed to Host,
	/// so "lv1 editor" loads lv1 with "editor" and "lv1" gets "android".
	/// </summary>
	static Host Play(string start, params string[] lines)
	{
		string[] words = start.Split(' ');
		Host host = new Host(words.Length > 1 ? words[1] : "android");
		host.Load(words[0]);
		return Play(host, lines);
	}

	/// <summary>
	/// Commands run in the given order, so a "touch" line must come before the "frame" that should
	/// see it.
	/// </summary>
	static Host Play(Host host, params string[] lines)
	{
		foreach (string line in lines)
			host.Do(line);
		return host;
	}

	static T Get<T>(Host host, string name) where T : Component
	{
		return host.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Gathers WheelCollider components from every object, letting the assertions cover all wheels
	/// at once.
	/// </summary>
	static IEnumerable<WheelCollider> Wheels(Host host)
	{
		return host.objects.SelectMany(o => o.components).OfType<WheelCollider>();
	}

	[Fact]
	public void ControlChoiceIsSavedAndOpensLevelSelect()
	{
		// Each click in the first scene stores a control mode and opens level selection.
		Assert.Equal("level_select", Play("level1", "click 300 300", "frame").scene);
		Assert.Equal("touch", PlayerPrefs.GetString("control"));
		Play("level1", "click 500 300", "frame");
		Assert.Equal("gyro", PlayerPrefs.GetString("control"));
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsOnly()
	{
		// With no saved level only the first button opens a level; the second draws a lock and
		// leaves the scene unchanged until "level" is raised to 3.
		Assert.Equal("lv1", Play("level_select", "click 60 40", "frame").scene);
		Assert.Equal("level_select", Play("level_select", "click 193 40", "frame").scene);
		Assert.Contains("Button (143, 10, 123, 70) lockTexture 0", GUI.drawn);
		PlayerPrefs.SetString("level", "3");
		Assert.Equal("lv3", Play("level_select", "click 326 40", "frame").scene);
		Assert.Equal("level_select", Play("level_select", "click 459 40", "frame").scene);
		Assert.Contains("Button (409, 10, 123, 70) lockTexture 0", GUI.drawn);
		Assert.Equal("level1", Play("level_select", "key Escape", "frame").scene);
	}

	[Fact]
	public void TouchPedalsDriveTheWheels()
	{
		Host host = Play("lv1", "touch 750 50 Stationary", "frame 3");
		gass_control gas = Get<gass_control>(host, "car");
		Assert.Equal(1.5f, gas.tourque);
		Assert.All(Wheels(host), w => Assert.Equal(1f, w.motorTorque));
		Play(host, "touch 750 50 Stationary", "frame 30");
		Assert.Equal(11.5f, gas.tourque);
		// At rpm 200 held gas gives no motor torque, and a touch on the other pedal builds brake
		// torque from 40 after two frames to 100 after six more.
		Play(host, "rpm 200", "touch 750 50 Stationary", "frame");
		Assert.All(Wheels(host), w => Assert.Equal(0f, w.motorTorque));
		Play(host, "touch 630 50 Stationary", "frame 2");
		Assert.All(Wheels(host), w => Assert.Equal(40f, w.brakeTorque));
		Play(host, "touch 630 50 Stationary", "frame 6");
		Assert.All(Wheels(host), w => Assert.Equal(100f, w.brakeTorque));
		// A Began touch on the right side first switches to reverse, after which held gas gives
		// negative torque.
		Play(host, "rpm 0", "touch 760 300 Began", "frame", "touch 750 50 Stationary", "frame 2");
		Assert.All(Wheels(host), w => Assert.Equal(-30f, w.motorTorque));
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsAndComesBack()
	{
		// Dragging the wheel 20 pixels down turns it 10 degrees, which the front wheels see as
		// 1.25 while the rear wheels stay at 0; releasing the touch returns the angle to 0.
		Host host = Play("lv1", "touch 50 200 Began", "frame", "touch 50 220 Moved", "frame 2");
		touchRotate wheel = Get<touchRotate>(host, "car");
		Assert.Equal(10f, wheel.nAngle);
		Assert.Equal(1.25f, Get<WheelCollider>(host, "on_sol").steerAngle);
		Assert.Equal(1.25f, Get<WheelCollider>(host, "on_sag").steerAngle);
		Assert.Equal(0f, Get<WheelCollider>(host, "arka_sol").steerAngle);
		Assert.Contains("DrawTexture (0, 230, 250, 250) direksiyon 10", GUI.drawn);
		Play(host, "touch 50 220 Ended", "frame 2");
		Assert.Equal(0f, wheel.nAngle);
	}

	[Fact]
	public void TiltSteersWithGyroControl()
	{
		PlayerPrefs.SetString("control", "gyro");
		// A tilt of 0.5 becomes a steer angle of 5, also shown on the debug text.
		Host host = Play("lv1", "tilt 0.5", "frame 2");
		Assert.Equal(5f, Get<WheelCollider>(host, "on_sol").steerAngle);
		Assert.Equal("angleG : 5-- acceleration = 0.5", Get<GUIText>(host, "dbg1").text);
	}

	[Fact]
	public void KeyboardDrivesInTheEditor()
	{
		Host host = Play("lv1 editor", "axis Vertical 1", "axis Horizontal -0.5", "frame");
		Assert.All(Wheels(host), w => Assert.Equal(50f, w.motorTorque));
		Assert.Equal(-20f, Get<WheelCollider>(host, "on_sol").steerAngle);
		Assert.Equal(-20f, Get<WheelCollider>(host, "on_sag").steerAngle);
		Assert.Contains("DrawTexture (0, 230, 250, 250) direksiyon -100", GUI.drawn);
	}

	[Fact]
	public void FinishMenuOpensTheNextLevelAndSavesProgress()
	{
		// Touching the finish trigger stops the car with brake torque 1000 and opens the
		// congratulation box.
		Host host = Play("lv1", "frame", "hit car finish", "frame");
		Assert.Contains("finish: play clip", output.ToString());
		Assert.All(Wheels(host), w => Assert.Equal(1000f, w.brakeTorque));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Box") && d.Contains("TEBRIKLER !"));
		Assert.Equal("lv2", Play(host, "click 600 200", "frame").scene);
		Assert.Equal("2", PlayerPrefs.GetString("level"));
		// Finishing lv12 saves "13"; finishing lv1 afterwards leaves it at "13", so saved progress
		// only goes up, and finishing lv36 returns to level selection.
		Play("lv12", "hit car finish", "click 600 200", "frame");
		Assert.Equal("13", PlayerPrefs.GetString("level"));
		Play("lv1", "hit car finish", "click 600 200", "frame");
		Assert.Equal("13", PlayerPrefs.GetString("level"));
		Assert.Equal("level_select", Play("lv36", "hit car finish", "click 600 200", "frame").scene);
		Play("lv4", "hit car finish", "click 250 200", "frame");
		Assert.Contains("LoadLevel lv4", output.ToString());
	}

	[Fact]
	public void CrashMenuAndAlternatingAds()
	{
		// The first crash shows the appnext popup and not AdMob; the second crash below shows the
		// AdMob interstitial, so the two ad networks alternate.
		Host host = Play("lv3", "frame", "hit car bar", "frame");
		Assert.Contains("crashSource: play crashSound once", output.ToString());
		Assert.Contains("car: stop", output.ToString());
		Assert.Contains("appnext: show popup", output.ToString());
		Assert.DoesNotContain("AdMob: display interstitial", output.ToString());
		Assert.All(Wheels(host), w => Assert.Equal(5000f, w.brakeTorque));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Box") && d.Contains("wrack_texture"));
		Play(host, "click 250 200", "frame");
		Assert.Contains("LoadLevel lv3", output.ToString());
		Assert.Equal("level_select", Play(host, "frame", "hit car bar", "click 600 200", "frame").scene);
		Assert.Contains("AdMob: display interstitial", output.ToString());
	}

	[Fact]
	public void ReplayButtonAndEscapeInALevel()
	{
		Play("lv7", "click 30 30", "frame");
		Assert.Contains("LoadLevel lv7", output.ToString());
		Assert.Equal("level_select", Play("lv7", "key Escape", "frame").scene);
	}

	[Fact]
	public void CameraButtonsAndCamerasFollowTheCar()
	{
		Host host = Play("lv1", "click 100 30", "frame");
		Camera main = Get<Camera>(host, "CamMain"), cam1 = Get<Camera>(host, "Cam1"), cam2 = Get<Camera>(host, "Cam2");
		Assert.Equal(new[] { false, true, false }, new[] { main.enabled, cam1.enabled, cam2.enabled });
		Play(host, "click 160 30", "frame");
		Assert.Equal(new[] { false, false, true }, new[] { main.enabled, cam1.enabled, cam2.enabled });
		Play(host, "click 220 30", "frame");
		Assert.Equal(new[] { true, false, false }, new[] { main.enabled, cam1.enabled, cam2.enabled });
		// With the car posed at (5, 0, 40) and yaw 30 the main camera sits at (3, 0, 30), the
		// second camera aims at the car, and the first copies its position and yaw.
		Play(host, "pose car 5 0 40 30", "frame");
		Assert.Equal(new Vector3(3, 0, 30), main.transform.position);
		Assert.Equal(7.125, cam2.transform.localEulerAngles.y, 0.01);
		Assert.Equal(7.07, cam2.transform.localEulerAngles.x, 0.01);
		Assert.Equal(new Vector3(5, 0, 40), cam1.transform.position);
		Assert.Equal(30, cam1.transform.localEulerAngles.y, 0.01);
	}

	[Fact]
	public void LiftRisesWhenTheCarArrives()
	{
		// Only the car may trigger the lift; another object entering leaves it at height 0.
		Host host = Play("lv1", "hit bar liftTrigger", "frame 3");
		Transform lift = host.Find("lift").transform;
		Assert.Equal(0f, lift.position.y);
		Play(host, "hit car liftTrigger", "frame");
		Assert.Equal(0.1f, lift.position.y);
		Play(host, "frame 30");
		Assert.InRange(lift.position.y, 1f, 1.1f);
	}

	[Fact]
	public void EndScreenButtons()
	{
		// The left button quits and the right one opens level selection.
		Play("end_game", "click 250 250", "frame");
		Assert.True(Application.quit);
		Assert.Equal("level_select", Play("end_game", "click 450 250", "frame").scene);
	}

	[Fact]
	public void MenuLinksExitAndMoreGame()
	{
		Play("level1", "click 50 50", "frame", "click 400 440", "frame", "click 50 450", "frame");
		Assert.Contains("OpenURL https://twitter.com/@obsaren", output.ToString());
		Assert.Contains("OpenURL http://www.obsaren.com", output.ToString());
		Assert.Contains("appnext: show popup", output.ToString());
		Assert.False(Application.quit);
		Play("level1", "click 700 50", "frame");
		Assert.True(Application.quit);
		// Escape in the first scene also quits.
		Play("level1", "key Escape", "frame");
		Assert.True(Application.quit);
	}

	[Fact]
	public void OwnAdPopupOnTheFirstAndFourthLaunch()
	{
		// The ad fixture files are found relative to the test output directory.
		string adserver = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/adserver/myadd/rally");
		ads["http://ads.example/myadd/rally.txt"] = File.ReadAllBytes(adserver + ".txt");
		ads["http://ads.example/myadd/rally.jpg"] = File.ReadAllBytes(adserver + ".jpg");
		// On the first launch the main camera stays off until the fetched popup, sized 120 by 80,
		// is shown; a click or close hides it and turns the camera back on.
		Host host = Play("level1", "frame");
		Assert.False(host.Find("mainCam").activeSelf);
		Play(host, "frame 2");
		Assert.True(host.Find("parentPopup").activeSelf);
		Assert.Equal(new[] { 120, 80 }, new[] { Get<UITexture>(host, "parentPopup").width, Get<UITexture>(host, "parentPopup").height });
		Play(host, "send menu addPopupClick");
		Assert.Contains("OpenURL http://ads.example/myadd/click/rally", output.ToString());
		Assert.False(host.Find("parentPopup").activeSelf);
		Assert.True(host.Find("mainCam").activeSelf);
		// Prefs are not cleared between these Play calls, so this is the second and third launch,
		// with no popup, and the next is the fourth, which shows it again.
		Assert.False(Play("level1", "frame 3").Find("parentPopup").activeSelf);
		Assert.False(Play("level1", "frame 3").Find("parentPopup").activeSelf);
		host = Play("level1", "frame 3");
		Assert.True(host.Find("parentPopup").activeSelf);
		Play(host, "send menu addClose");
		Assert.False(host.Find("parentPopup").activeSelf);
		Assert.True(host.Find("mainCam").activeSelf);
		// Clearing prefs resets the launch count, so the next launch is again the first, but a
		// text of "0" keeps the popup hidden.
		PlayerPrefs.DeleteAll();
		ads["http://ads.example/myadd/rally.txt"] = Encoding.UTF8.GetBytes("0");
		host = Play("level1", "frame 3");
		Assert.False(host.Find("parentPopup").activeSelf);
		Assert.True(host.Find("mainCam").activeSelf);
	}
}
