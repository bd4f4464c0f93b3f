/*
 * Drives the menu scene, index 0, and the ad test scene, index 2, checking panels, saved settings,
 * audio and the active scene. The stub ad SDK reports a failed load on its first Update. The stub
 * cloud reads books from JSON files, which the ad test scene lists.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void LoadingShowsUntilTheAdSdkAnswersAndOneMusicPlaysAcrossScenes () {
		// Engine.Load is called without Play.Load's wait, so the loading panel is seen before the
		// stub ad SDK answers on its first Update.
		Engine.Load (0, true);
		Assert.True (Shown ("Menu/Loading"));
		Run ("wait 0.05");
		Assert.False (Shown ("Menu/Loading"));
		Run ("Menu.Next", "wait 1.6", "GMenu.GoToMenu", "wait 0.05");
		Assert.False (Shown ("Menu/Loading"));
		// After a round trip through the game scene exactly one object tagged sound exists, and it
		// is playing.
		Assert.True (Assert.Single (Engine.All (), g => g.tag == "sound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void LicenseTogglesWithTheMainPanel () {
		Load (0);
		Run ("Menu.License");
		Assert.True (Shown ("Menu/License") && !Shown ("Menu/Main"));
		Run ("Menu.License");
		Assert.True (!Shown ("Menu/License") && Shown ("Menu/Main"));
	}

	[Fact]
	public void MusicTurnsOffAndOn () {
		Load (0);
		Run ("Menu.MusicOn");
		Assert.Equal ("musicOff", Get<Image> ("Menu/Settings/Music").sprite.name);
		// The -1 default shows that the setting was saved as 0 rather than missing; the two
		// volumes sum to 0, then to 2.
		Assert.Equal (0, PlayerPrefs.GetInt ("music", -1));
		Assert.Equal (0, Get<AudioSource> ("Menu").volume + Get<AudioSource> ("Music(Clone)").volume);
		Run ("Menu.MusicOn");
		Assert.Equal ("musicOn", Get<Image> ("Menu/Settings/Music").sprite.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("music", -1));
		Assert.Equal (2, Get<AudioSource> ("Menu").volume + Get<AudioSource> ("Music(Clone)").volume);
	}

	[Fact]
	public void SettingsOpenAndCloseInTurn () {
		Load (0);
		Run ("Menu.Setting");
		Assert.Equal ("open", Get<Animator> ("Menu/Settings").trigger);
		Run ("Menu.Setting");
		Assert.Equal ("close", Get<Animator> ("Menu/Settings").trigger);
	}

	[Fact]
	public void PlayShowsTheLevelsWithAClickAndNextLoadsTheGameAfterLoading () {
		Load (0);
		Run ("Menu.PlayLevel");
		Assert.True (Get<AudioSource> ("Menu").isPlaying);
		Assert.True (Shown ("Menu/Level") && !Shown ("Menu/Title"));
		// Loading is shown 1.4 s after Next, and scene 1 is active by 1.6 s.
		Run ("Menu.Next", "wait 1.4");
		Assert.True (Shown ("Menu/Loading"));
		Run ("wait 0.2");
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void AdsTestListsTheBookFromItsFileAndRestarts () {
		Engine.Load (2, true);
		Assert.True (Shown ("TestAds/Loading"));
		Run ("wait 0.05");
		Assert.False (Shown ("TestAds/Loading"));
		Assert.Contains ("Не загружены данные", Text ("TestAds/Text"));
		// The stub cloud answers each waiting listener with every book file and false, so the
		// failure line comes before the file's rows.
		Assert.Contains ("Загружены данные из <b>файла</b>\n0 - Pyrotechnic (42) <color=red>100</color>\n1 - Apprentice", Text ("TestAds/Text"));
		Run ("TestAds.Reward");
		Assert.Equal ("Reward\n", Text ("TestAds/Text"));
		Run ("TestAds.Restart");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void AnEmptyBookSaysItHasNoData () {
		string folder = LANRIDORCloud.folder;
		LANRIDORCloud.folder = Directory.CreateTempSubdirectory ().FullName;
		// An empty characters sheet makes the stub's ReadSheet give null, so the scene reports no
		// data; the folder is put back before the check.
		File.WriteAllText (Path.Combine (LANRIDORCloud.folder, "test.json"), "{\"characters\": []}");
		Load (2);
		LANRIDORCloud.folder = folder;
		Assert.EndsWith ("Данных в файле нет\n", Text ("TestAds/Text"));
	}

	[Fact]
	public void NextSceneWrapsToTheMenuAfterTheLast () {
		Load (2);
		Run ("SceneSwaper.NextScene");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}
}
