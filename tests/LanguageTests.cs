/*
 * Tests for language choice: the language screen on first start, the Spanish texts that follow,
 * the choice kept only after Aceptar, and a label that changes with the language as soon as a
 * language button is pressed. Each test reads the texts the screen draws, so the Spanish strings
 * are given literally.
 */
using SmartLocalization;
using UnityEngine;
using Xunit;

public class LanguageTests : SceneTest
{
	[Fact]
	public void FirstStartListsBothLanguagesAndOkKeepsSpanishForTheNextStart()
	{
		// A fresh prefs file has no saved language, so the first start opens the language screen.
		Assert.True(scene.smartLanguages.showLanguageScreen);
		Assert.NotNull(Find("English"));
		Press("Español");
		Host.Step();
		Assert.NotNull(Find("Español", "label"));
		Press("Aceptar");
		ToMenu();
		Assert.True(Shows("Toca para jugar"));
		Assert.True(Shows("Mejor puntuación"));
		Start();
		Assert.False(scene.smartLanguages.showLanguageScreen);
		ToWelcome();
		Assert.NotNull(Find("Continuar"));
	}

	[Fact]
	public void AboutLanguageButtonOpensTheLanguageScreenAndHomeReturnsToTheMenu()
	{
		ToMenu();
		Press("imageAbout");
		Host.Step(60);
		Press(Text("Language"));
		Host.Step();
		Assert.True(scene.smartLanguages.showLanguageScreen);
		Press("Español");
		Host.Step();
		Press("Aceptar");
		Host.Step();
		Assert.NotNull(Find("Idioma"));
		Press("imageHome");
		WaitForMenu();
		Assert.True(Shows("Toca para jugar"));
	}

	[Fact]
	public void LocalizedLabelShowsItsKeyAndFollowsTheLanguage()
	{
		UnityEngine.UI.Text label = scene.localizedLabel.GetComponent<UnityEngine.UI.Text>();
		Assert.Equal("Tap to play", label.text);
		Press("Español");
		// The label changes on the language press alone, before any Aceptar.
		Assert.Equal("Toca para jugar", label.text);
		Press("English");
		Assert.Equal("Tap to play", label.text);
	}

	[Fact]
	public void LanguageScreenReturnsForASavedNoneAndAChoiceWithoutOkIsNotKept()
	{
		// Spanish is pressed without Aceptar, so the next start loads English and skips the
		// language screen; a saved "none" brings the screen back.
		Press("Español");
		Start();
		Assert.False(scene.smartLanguages.showLanguageScreen);
		Assert.Equal("English", LanguageManager.Instance.CurrentlyLoadedCulture.englishName);
		CryptoPlayerPrefs.SetString("whichLanguage", "none");
		CryptoPlayerPrefs.Save();
		Start();
		Assert.True(scene.smartLanguages.showLanguageScreen);
		Assert.NotNull(Find("English", "label"));
		Assert.Null(Find(Text("Continue")));
	}
}
