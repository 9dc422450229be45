/*
 * Keeps one persistent LanguageManager: the first to run Start becomes the static instance and
 * survives scene loads, while later ones destroy their objects. The chosen language is saved to
 * PlayerPrefs and restored at start.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageManager : MonoBehaviour {

    public static LanguageManager instance = null;
    private SystemLanguage _currentLanguage;
    public SystemLanguage currentLanguage {
        get { return _currentLanguage; }
        // Values not in validLanguages are ignored and not saved, so a stored language that is no
        // longer listed leaves defaultLanguage in place.
        set { if (validLanguages.Contains(value)) {
            _currentLanguage = value;
            PlayerPrefs.SetInt(prefKey, (int)_currentLanguage);
        } }
    }

    public SystemLanguage defaultLanguage;
    public List<SystemLanguage> validLanguages = new List<SystemLanguage>();

    const string prefKey = "selectedLanguage";

	// Use this for initialization
	void Start () {
	
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
            _currentLanguage = defaultLanguage;

            if (PlayerPrefs.HasKey(prefKey)) {
                currentLanguage = (SystemLanguage)(PlayerPrefs.GetInt(prefKey));
            }

        }
        else if (instance != this) {
            Destroy(gameObject);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
    }
}
