using UnityEngine;
using Xunit;

// The scripts on the start's levels; the stand-in's state is static, so all tests are in this class.
public class MenuTests
{
	readonly StringWriter output = new();

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each one: without the prefs file
	/// GetInt falls back to its defaults, and timeScale returns to 1 because Frame multiplies
	/// seconds by it.
	/// </summary>
	public MenuTests()
	{
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Player.levels = Levels.all;
		Player.quit = false;
		Time.timeScale = 1;
	}

	static void Start(int level) { Player.Load(level); Player.Frame(0); }
	/// <summary>
	/// Split yields one more piece than there are matches, so "a shown b shown" split on "shown"
	/// gives three pieces and a count of two.
	/// </summary>
	int Count(string text) => output.ToString().Split(text).Length - 1;

	[Fact]
	public void PlayLoadsTheDriveAndRateAndMoreOpenTheirAddresses()
	{
		Start(0);
		Player.Tap("rate");
		Player.Tap("more");
		Assert.Contains("details?id=com.example.dubai.car.drifting.free", output.ToString());
		Assert.Contains("details?id=ExamplePublisher", output.ToString());
		Player.Tap("play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitAsksFirstNoKeepsTheGameAndYesOrBackQuits()
	{
		Start(0);
		Player.Tap("exit");
		Assert.True(Player.Tap("no"));
		Assert.Null(GameObject.Find("popup"));
		Assert.False(Player.quit);
		Player.Tap("exit");
		Player.Tap("yes");
		Assert.True(Player.quit);
		Player.quit = false;
		Start(0);
		Player.Frame(0, null, KeyCode.Escape);
		Assert.True(Player.quit);
	}

	[Fact]
	public void MusicTurnedOffStaysOffWhenTheMenuLoadsAgain()
	{
		void AssertOff()
		{
			var music = GameObject.Find("music");
			Assert.Equal(0, PlayerPrefs.GetInt("Music"));
			Assert.False(music.GetComponent<AudioSource>().isPlaying);
			Assert.Equal("off", music.GetComponent<GUITexture>().texture.name);
		}
		Start(0);
		Player.Tap("music");
		AssertOff();
		Start(0);
		AssertOff();
	}

	[Fact]
	public void SoundOffSilencesTheClickAndTurningItOnPlaysIt()
	{
		Start(0);
		Player.Tap("sound");
		Player.Tap("rate");
		Assert.Equal(0, Count("plays click"));
		Player.Tap("sound");
		Assert.Equal(1, Count("sound plays click"));
	}

	[Fact]
	public void TheSavedScoreAndDriftShow()
	{
		PlayerPrefs.SetInt("Score", 120);
		PlayerPrefs.SetInt("Drift", 45);
		Start(0);
		Assert.Equal("120", GameObject.Find("Score").GetComponent<GUIText>().text);
		Assert.Equal("45", GameObject.Find("Drift").GetComponent<GUIText>().text);
	}

	[Fact]
	public void PauseStopsTheTurningAndResumeStartsItAgain()
	{
		Start(1);
		var turned = GameObject.Find("rotating").transform;
		Player.Frame(2);
		// Two seconds giving 20 and, after resuming, one more second giving 30 fix the turn at 10
		// degrees per second of deltaTime.
		Assert.Equal(20, turned.eulerAngles.y);
		Player.Tap("pause");
		Assert.Null(GameObject.Find("pause"));
		Player.Frame(2);
		Assert.Equal(20, turned.eulerAngles.y);
		Assert.True(Player.Tap("resume"));
		Assert.Null(GameObject.Find("pause menu"));
		Player.Frame(1);
		Assert.Equal(30, turned.eulerAngles.y);
	}

	[Fact]
	public void PauseMenuReplayRunsTheDriveAgainAndMainMenuGoesBack()
	{
		Start(1);
		Player.Frame(2);
		Player.Tap("pause");
		Player.Tap("replay");
		Player.Frame(1);
		// Replay reloads the level, which clears and rebuilds every object, so the transform is
		// looked up again and counts only the one second since.
		Assert.Equal(10, GameObject.Find("rotating").transform.eulerAngles.y);
		Player.Tap("pause");
		Player.Tap("mainMenu");
		Assert.Equal(0, Application.loadedLevel);
		// SendMessage prints this phrase when no script on the object has the method.
		Assert.DoesNotContain("no receiver", output.ToString());
	}

	[Fact]
	public void GameOverReplayRunsTheDriveAgainAndMainMenuGoesBack()
	{
		// Player.objects is searched because GameObject.Find skips the inactive game over object.
		void ShowGameOver() => Player.objects.Find(o => o.name == "game over").active = true;
		Start(1);
		ShowGameOver();
		Player.Tap("replay");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("game over"));
		ShowGameOver();
		Player.Tap("mainMenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.DoesNotContain("no receiver", output.ToString());
	}

	[Fact]
	public void TheInterstitialShowsOncePerRequest()
	{
		Start(0);
		Player.Frame(1);
		Assert.Equal(1, Count("shown"));
		Player.Tap("exit");
		Player.Frame(1);
		Player.Frame(1);
		Assert.Equal(2, Count("shown"));
	}

	[Fact]
	public void ATouchThatBeginsOnAButtonAndEndsOffItDoesNothing()
	{
		Start(0);
		var play = GameObject.Find("play").GetComponent<GUITexture>().pixelInset.center;
		Player.Frame(0, new[] { new Touch { phase = TouchPhase.Began, position = play } });
		// (-1, -1) lies outside every button, as each rectangle starts at x 0.
		Player.Frame(0, new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(-1, -1) } });
		Assert.Equal(0, Application.loadedLevel);
	}
}
