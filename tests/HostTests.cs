/*
 * Each call to Play starts the built example program as a new dotnet process, writes a whole
 * command script to its input and returns what it prints. Because each call is a new process, the
 * scene, game time and queued Invokes all start fresh from Build. The helpers read values back out
 * of "show" lines, so their patterns follow Host.Describe's formats.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each job driven through the example program as a user would: commands in, output checked.
public class HostTests {
	static string Play (string commands, string args = "") {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "example.dll " + args) {
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using (Process host = Process.Start(start)) {
			host.StandardInput.Write(commands);
			// Closing the input makes the host's ReadLine return null, which ends its loop.
			// Reading all output before WaitForExit keeps a full output pipe from blocking the
			// host.
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return output;
		}
	}

	// The ground position of the rabbit's last "show", and its yaw.
	static (float x, float z, float yaw) Rabbit (string output) {
		// Last picks the final "show rabbit" and throws if there is none; the y coordinate is
		// skipped.
		Match m = Regex.Matches(output, @"rabbit Transform: position \((\S+), \S+, (\S+)\) yaw (\S+)").Last();
		return (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value), float.Parse(m.Groups[3].Value));
	}

	// What each match of the pattern captured, in order.
	static string[] Values (string output, string pattern) {
		return Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray();
	}

	static string Feed (int meat) {
		// Touches one meat and then the phone, with one frame after each trigger.
		return "enter meat" + meat + " player\nframe 1\nenter phone player\nframe 1\n";
	}

	[Fact]
	public void TipsShowOneFromTheList () {
		string[] tips = { "やつに触れるな...", "やつを見すぎるな...", "一つしか持てない...", "赤い電話ボックス...", "5個だ...", "音に注意しろ...",
			"振り返るんだ...", "シフトキー...", "あれは、動物の肉だ...", "2階だ...運べ...", "1階は3個だ..." };
		MatchCollection shown = Regex.Matches(Play("show tips\nsend tips ChangeTips\nshow tips\n"), "tips Text: \"(.*)\"");
		Assert.Equal(2, shown.Count);
		// Both tips must come from the list, though they may be the same one.
		Assert.All(shown, m => Assert.Contains(m.Groups[1].Value, tips));
	}

	[Fact]
	public void ScriptsLoadTheSceneTheyAreGiven () {
		string output = Play("send startButton LoadLevel game\nsend clear LoadClearLevel ending\n");
		// Each build prints one "Rabbit start": the first scene, then one after each load. The
		// second send reaches "clear" in the scene rebuilt by the first.
		Assert.Equal("Rabbit start\nscene game\nRabbit start\nscene ending\nRabbit start\n", output);
	}

	[Fact]
	public void PlayerCarriesOneMeatAtATime () {
		string output = Play("enter meat1 player\nenter meat2 player\nframe 1\nshow meat1\nshow meat2\nshow meatIcon\n");
		Assert.Contains("meat1 Renderer: enabled False\nmeat1 BoxCollider: enabled False", output);
		Assert.Contains("meat2 Renderer: enabled True\nmeat2 BoxCollider: enabled True", output);
		Assert.Contains("meatIcon RawImage: enabled True", output);
		Assert.Single(Regex.Matches(output, "Carry meat"));
	}

	[Fact]
	public void DeliveryLowersTheCount () {
		string output = Play(Feed(1) + "show count\nshow phone\nshow meatIcon\nshow clear\n");
		Assert.Contains("count Text: \"残り 4 個\"", output);
		Assert.Contains("phone AudioSource: playing True", output);
		Assert.Contains("meatIcon RawImage: enabled False", output);
		Assert.Contains("clear Animator: triggers \n", output);
	}

	[Fact]
	public void DeliveryNeedsMeatAndClearsAtZero () {
		string output = Play("enter phone player\nframe 1\nshow count\nshow phone\n");
		// The phone Transform line that follows pins this as the count line's whole text.
		Assert.Contains("count Text: \"残り 5 個\"\nphone Transform", output);
		Assert.Contains("phone AudioSource: playing False", output);
		output = Play(Feed(1) + Feed(2) + Feed(3) + Feed(4) + Feed(5) + "show clear\n");
		Assert.Contains("clear Animator: triggers ClearTrigger", output);
		Assert.Contains("clear Animator: triggers ClearTrigger", Play("send hud MeatZero\nframe 1\nshow clear\n"));
	}

	[Fact]
	public void RabbitHuntsWhileUnseenAndStopsWhenSeen () {
		string output = Play("frame 1\nshow rabbit\nsend rabbit OnBecameVisible\nframe 1\nshow rabbit\n");
		string[] shows = output.Split("Rabbit Visible");
		Assert.Contains("destination (10.0, 0.0, 5.0) stopped False", shows[0]);
		Assert.Contains("rabbit Animation: playing True", shows[0]);
		Assert.Contains("stopped True", shows[1]);
		Assert.Contains("rabbit Animation: playing False", shows[1]);
	}

	[Fact]
	public void RabbitWarpsBehindThePlayerAfterBeingSeenOver5Seconds () {
		// At 0.02 s a frame, 260 frames is 5.2 s seen and 240 frames is 4.8 s, either side of 5 s.
		string seen = "send rabbit OnBecameVisible\nframe {0}\nsend rabbit OnBecameInvisible\nframe 1\nshow rabbit\n";
		(float x, float z, float yaw) = Rabbit(Play(string.Format(seen, 260)));
		// A warp lands at least 10 units from the player's (10, 5) on both axes and faces yaw 270;
		// without one, the rabbit stays at (10, 35) facing yaw 0.
		Assert.True(Math.Abs(x - 10) >= 10 && Math.Abs(z - 5) >= 10, x + " " + z);
		Assert.Equal(270f, yaw);
		Assert.Equal((10f, 35f, 0f), Rabbit(Play(string.Format(seen, 240))));
	}

	[Fact]
	public void CatchingThePlayerEndsTheGame () {
		string output = Play("enter rabbit player\nframe 1\nshow rabbit\nshow meatIcon\nshow count\n");
		Assert.Contains("GameOverFlg True", output);
		Assert.Contains("rabbit NavMeshAgent: enabled False", output);
		// These lines are consecutive because Build adds the CapsuleCollider, BoxCollider and
		// AudioSource in that order.
		Assert.Contains("rabbit CapsuleCollider: enabled False\nrabbit BoxCollider: enabled False\nrabbit AudioSource: playing False", output);
		Assert.Contains("meatIcon RawImage: enabled False", output);
		Assert.Contains("count Text: \"\"", output);
	}

	[Fact]
	public void GameOverShowsAfter1Point2SecondsAndGoesToTitle3SecondsLater () {
		// Time runs twice as fast during game over: 1.2 s of game time is 30 frames of 0.02 s.
		string output = Play("enter rabbit player\nframe 29\nshow gameOver\nframe 2\nshow gameOver\nframe 70\nshow gameOver\nframe 10\n"
			+ "send rabbit OnBecameVisible\nframe 200\nsend rabbit OnBecameInvisible\nframe 1\n");
		// At 0.04 s a frame, 29 frames reach 1.16 s and 31 reach 1.24 s, either side of 1.2 s. 101
		// frames reach 4.04 s, short of 4.2 s, and the next 10 frames pass it.
		Assert.Equal(new[] { "False", "True", "True" }, Values(output, @"gameOver Image: enabled (\S+)"));
		string title = output.Substring(output.LastIndexOf("gameOver Image"));
		// The first "scene" line after the last gameOver show must be the title, followed by the
		// rebuilt rabbit's start line.
		Assert.StartsWith("scene title\nRabbit start", title.Substring(title.IndexOf("scene")));
		// Back at normal speed, 4 s seen is not enough to warp.
		Assert.DoesNotContain("わーぷなう", title);
	}

	[Fact]
	public void GameOverStartsTheNoiseOnce () {
		string output = Play("show camera\nenter rabbit player\nframe 3\nshow camera\nshow New Game Object\n");
		Assert.Equal(new[] { "False", "True" }, Values(output, @"camera NoiseAndScratches: enabled (\S+)"));
		// Build never makes a "New Game Object", so this one comes from a script. A single playing
		// line means the noise began once over three frames.
		Assert.Single(Regex.Matches(output, "New Game Object AudioSource: playing True"));
	}

	[Fact]
	public void GameOverWidensTheLight () {
		Assert.Contains("normalLight Light: spotAngle 80 intensity 1.8", Play("enter rabbit player\nframe 1\nshow normalLight\n"));
	}

	[Fact]
	public void PlayerSensesOnlyTheEnemy () {
		string output = Play("enter player meat1\nshow player\nenter player rabbit\nshow player\nexit player rabbit\nshow player\n");
		// The flag stays True for meat, turns False when the rabbit enters, and turns True again
		// on exit.
		Assert.Equal(new[] { "True", "False", "True" }, Values(output, @"isOutOfRange (\S+)"));
		Assert.Contains("Rabbit start\nUntagged\n", output);
	}

	[Fact]
	public void HostComplainsAndGoesOnAndIsSilentInRelease () {
		string output = Play("bogus\nshow nobody\nsend tips Nope\nshow hud\n", "release");
		// In release no script logs anything, so everything before the first "hud" is the host's
		// own complaints: an unknown word, a missing object and a method no script has.
		Assert.Equal("unknown command or object: bogus\nunknown command or object: show nobody\nno Nope on tips\n", output.Substring(0, output.IndexOf("hud")));
		Assert.Contains("hud GameSystemManager: carryMeatFlg False meatCounter 5", output);
	}
}
