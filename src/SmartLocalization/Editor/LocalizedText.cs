/*
 * Keeps a UI Text's string equal to the LanguageManager value for localizedKey. Start caches the
 * Text, subscribes to language changes and applies the current language at once. OnDestroy checks
 * HasInstance before unsubscribing.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

namespace SmartLocalization.Editor
{
/// <summary>
/// Localized text.
/// Requires a Text component and automatically updates the text value.
/// </summary>
[RequireComponent(typeof(Text))]
public class LocalizedText : MonoBehaviour
{
    private Text textObject;

	public string localizedKey = "INSERT_KEY_HERE";

	void Start()
	{
		textObject = GetComponent<Text>();

        LanguageManager languageManager = LanguageManager.Instance;
	    languageManager.OnChangeLanguage += OnChangeLanguage;
		OnChangeLanguage(languageManager);
	}
	
	void OnDestroy() 
	{		
		if (LanguageManager.HasInstance)
		{
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}
	
	void OnChangeLanguage(LanguageManager languageManager)
	{
        // Reads through LanguageManager.Instance rather than the manager passed in to the handler.
        textObject.text = LanguageManager.Instance.GetTextValue(localizedKey) ;
	}
}
}
