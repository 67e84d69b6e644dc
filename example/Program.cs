// The start: does the Unity player's part on the stand-in in stubs/, on two levels built from the scripts,
// and runs what is typed (see README.md); each line prints the level and its live objects.
using UnityEngine;

Player.levels = Levels.all;
Player.Load(0);
Player.Frame(0);
for (var line = ""; line != null && !Player.quit; line = Console.ReadLine())
{
	if (line == "escape") Player.Frame(0, null, KeyCode.Escape);
	else if (float.TryParse(line, out var seconds)) Player.Frame(seconds);
	else if (line.StartsWith("show ")) Player.objects.Find(o => o.name == line[5..])?.active = true;
	else if (line != "" && !Player.Tap(line)) Console.WriteLine("no live button " + line);
	Console.WriteLine("level " + Application.loadedLevel + ": " + string.Join(", ", Player.live.Select(o =>
		(o.name + " " + o.GetComponent<GUITexture>()?.texture.name + o.GetComponent<GUIText>()?.text
		+ (o.GetComponent<Rotate>() != null ? o.transform.eulerAngles.y + " degrees" : "")).TrimEnd())));
}

// The two levels, wired as the scenes in the Unity editor would be.
public static class Levels
{
	public static Action[] all = { MainMenu, Drive };
	static string[] toggle = { "on", "on pressed", "off", "off pressed" };
	static int row;

	static GameObject Add(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name) { active = active };
		o.transform.parent = parent?.transform;
		return o;
	}

	// Each button has a screen rectangle of its own, in either level.
	static GUITexture Button(string name, GameObject parent, Texture2D texture)
	{
		var button = Add(name, parent).AddComponent<GUITexture>();
		button.pixelInset = new Rect(0, 50 * row++, 100, 40);
		button.texture = texture;
		return button;
	}

	// A button with its script; the script's GUITexture, textures and click fields get the button's own.
	static T Script<T>(string name, GameObject parent, params string[] states) where T : MonoBehaviour, new()
	{
		var textures = states.Select(s => new Texture2D { name = s }).ToArray();
		var button = Button(name, parent, textures[0]);
		button.gameObject.AddComponent<AudioSource>();
		var script = button.gameObject.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(GUITexture)) f.SetValue(script, button);
			else if (f.FieldType == typeof(Texture2D[])) f.SetValue(script, textures);
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = "click" });
		return script;
	}

	static void MainMenu()
	{
		row = 0;
		var ads = Add("ads");
		ads.AddComponent<AdmobInterstitial>();
		var loading = Add("Loading", null, false);
		foreach (var type in Enum.GetValues<MainMenuBtn>())
		{
			var b = Script<MainMenuBtns>(type.ToString(), null, "up", "down");
			b.BtnType = type; b.Loading = loading; b.admob_controller = ads;
		}
		var music = Script<MainMenuMusic>("music", null, toggle);
		music.Score = Add("Score").AddComponent<GUIText>();
		music.Drift = Add("Drift").AddComponent<GUIText>();
		Script<MainMenuSound>("sound", null, toggle);
		var exit = Add("Exit_Controller").AddComponent<Exit_Controller>();
		exit.popup = Add("popup", exit.gameObject, false);
		exit.yes = Button("yes", exit.popup, new Texture2D { name = "yes" });
		exit.no = Button("no", exit.popup, new Texture2D { name = "no" });
	}

	static void Drive()
	{
		row = 10;
		Add("MAIN").AddComponent<CarControll3_0>();
		Add("rotating").AddComponent<Rotate>();
		var ads = Add("ads");
		ads.AddComponent<AdmobInterstitial>();
		var pause = Script<PauseButton>("pause", null, "up", "down");
		pause.pauseMenu = Add("pause menu", null, false);
		foreach (var type in Enum.GetValues<pouseBtn>())
		{
			var b = Script<pauseMenu>(type.ToString(), pause.pauseMenu, "up", "down");
			b.BtnType = type; b.j = pause.pauseMenu; b.Pousebutton = pause.gameObject; b.ads_controller = ads;
		}
		var gameOver = Add("game over", null, false);
		foreach (var type in Enum.GetValues<gameOverBtn>())
		{
			var b = Script<GameOverMenu>(type.ToString(), gameOver, "up", "down");
			b.BtnType = type; b.i = gameOver; b.Pousebutton = pause.gameObject; b.ads_controller = ads;
		}
	}
}
