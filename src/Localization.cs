/*
 * Looks up UI text in a two-level table, mapping language code to key to text, which is filled by
 * deserializing a JSON text asset. A lookup returns the key itself when anything is missing.
 * Initialize picks a language code from Application.systemLanguage and stores it. The other
 * setters set a given code but persist it under different LocalConfig keys. Load the table and set
 * a language before lookups: once the table exists, a null current language makes the dictionary
 * check throw. Several public methods have identical bodies and behave interchangeably.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
public static class Localization
{
    /// <summary>
    /// The outer key is a language code such as "en", the inner key a text key, and the value the
    /// text or format template. The field is null until a Load method runs.
    /// </summary>
    private static Dictionary<string, Dictionary<string,string>> languageDict;
    /// <summary>
    /// Null until Initialize or a setter runs; nothing in this class reads back the value written
    /// to LocalConfig.
    /// </summary>
    private static string currentLanguage;
    public static string Translate(string key)
    {
        // A null table short-circuits the check, so lookups before loading return the key. With a
        // table loaded but no language set, ContainsKey(null) throws ArgumentNullException.
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            // A missing language or key yields the key itself; for example, Translate("btn_ok")
            // returns "btn_ok" when the table lacks that entry.
            return key;
        }
        return languageDict[currentLanguage][key];
    }

    public static string getCurrentLanguage()
    {
        return currentLanguage;
    }
    public static string FormatContent(string key, params object[] args)
    {
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            return key;
        }
        // Template "Level {0}" with argument 7 gives "Level 7". A template naming more
        // placeholders than there are arguments throws FormatException, while the key fallback
        // above ignores the arguments entirely.
        return string.Format(languageDict[currentLanguage][key], args);
    }

    public static void StoreLanguage(string lang)
    {
        currentLanguage = lang;
        // Persists under a different LocalConfig key from PersistLanguage and setCurrentLanguage,
        // so which setter runs decides where the choice is stored.
        LocalConfig.WriteString("fZNdTsLhlVryREVga+JqwjyAQd11WORVm47lvlPxQl0=", lang);
        
    }

    /// <summary>
    /// Works like LoadLocalizedText but reads a different asset.
    /// </summary>
    public static void LoadTranslationAsset()
    {
        if (languageDict == null)
        {
            languageDict = new Dictionary<string, Dictionary<string, string>>();
        }
        //读取json值
        languageDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(SingletonBase<AssetLoader>.Instance.LoadAsset<TextAsset>("gJedTO+b3wFVqiLNzZM1TWlwpeOgOyLsAFVrj1aNwpE=", "ZvuqhgaM/TdNIlldkGUuQ9GymHdBdnxEdLBLmTBQq8g=", true).text);
    }
    /// <summary>
    /// Load the language table from the "localization" text asset
    /// </summary>
    public static void LoadLocalizedText()
    {
        // The deserialized result replaces the table outright, so each load discards earlier
        // entries. JSON text of null yields a null table, after which every lookup returns its
        // key.
        if (languageDict == null)
        {
            languageDict = new Dictionary<string, Dictionary<string, string>>();
        }
        //读取json值
        languageDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(SingletonBase<AssetLoader>.Instance.LoadAsset<TextAsset>("TextAsset", "localization", true).text);
    }
    /// <summary>
    /// Matching is exact and case-sensitive, so "FR" or "fr-FR" falls through to English, as does
    /// any unlisted code.
    /// </summary>
    public static SystemLanguage GetSystemLanguageCode(string ISO_Code)
    { 
        if (ISO_Code == "fr")
            return SystemLanguage.French;
        else if (ISO_Code == "de")
            return SystemLanguage.German;
        else if (ISO_Code == "es")
            return SystemLanguage.Spanish;
        else if (ISO_Code == "ja")
            return SystemLanguage.Japanese;
        else if (ISO_Code == "ko")
            return SystemLanguage.Korean;
        else if (ISO_Code == "ru")
            return SystemLanguage.Russian;
        else if (ISO_Code == "id")
            return SystemLanguage.Indonesian;
        else if (ISO_Code == "pt")
            return SystemLanguage.Portuguese;
        else return SystemLanguage.English;
    }

    /// <summary>
    /// Same body as Translate.
    /// </summary>
    public static string GetContent(string key)
    {
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            return key;
        }
        return languageDict[currentLanguage][key];
    }
    /// <summary>
    /// Same body as FormatContent, GetContentParams and FormatText.
    /// </summary>
    public static string FormatLocalized(string key, params object[] args)
    {
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            return key;
        }
        return string.Format(languageDict[currentLanguage][key], args);
    }
    public static void PersistLanguage(string lang)
    {
        currentLanguage = lang;
        LocalConfig.WriteString("EcXqKp80UUKWVo+qecAYKx2k2O3TLSSuCLIz/NYHAAI=", lang);
    }
    /// <summary>
    /// Same body as getCurrentLanguage.
    /// </summary>
    public static string GetActiveLanguage()
    {
        return currentLanguage;
    }
    public static void setCurrentLanguage(string lang)
    {
        currentLanguage = lang;
        // This is the key Initialize stores under, since Initialize calls this setter.
        LocalConfig.WriteString("LangIdKey", lang);
    }
    public static void Initialize()
    {
        SystemLanguage systemLanguage = Application.systemLanguage;
        Debug.Log($"languageInitialize systemLanguage = {systemLanguage}");
        // Default for any system language not listed below; for example, Chinese or Italian ends
        // up as "en".
        string language = "en";
        if (systemLanguage == SystemLanguage.English)
        {
            language = "en";
        }
        else if (systemLanguage == SystemLanguage.French)
        {
            language = "fr";
        }
        else if (systemLanguage == SystemLanguage.German)
        {
            language = "de";
        }
        else if (systemLanguage == SystemLanguage.Spanish)
        {
            language = "es";
        }
        else if (systemLanguage == SystemLanguage.Portuguese)
        {
            language = "pt";
        }
        else if (systemLanguage == SystemLanguage.Japanese)
        {
            language = "ja";
        }
        else if (systemLanguage == SystemLanguage.Korean)
        {
            language = "ko";
        }
        else if (systemLanguage == SystemLanguage.Russian)
        {
            language = "ru";
        }
        else if (systemLanguage == SystemLanguage.Indonesian)
        {
            language = "id";
        }
        // Overwrites the current language and its stored value on every call, whatever was set
        // before. The table is not loaded here.
        setCurrentLanguage(language);
    }

    /// <summary>
    /// Get the localized content formatted with the params 
    /// </summary>
    public static string GetContentParams(string key, params object[] args)
    {
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            return key;
        }
        return string.Format(languageDict[currentLanguage][key], args);
    }
    public static string FormatText(string key, params object[] args)
    {
        if (languageDict == null || !languageDict.ContainsKey(currentLanguage) || !languageDict[currentLanguage].ContainsKey(key))
        {
            return key;
        }
        return string.Format(languageDict[currentLanguage][key], args);
    }
    /// <summary>
    /// Reverses GetSystemLanguageCode, except that Indonesian has no case here, so it returns "en"
    /// while Initialize maps it to "id".
    /// </summary>
    public static string getISOCode(SystemLanguage code)
    {
        switch (code)
        {
            case SystemLanguage.English: return "en";
            case SystemLanguage.French: return "fr";
            case SystemLanguage.German: return "de";
            case SystemLanguage.Spanish: return "es";
            case SystemLanguage.Portuguese: return "pt";
            case SystemLanguage.Japanese: return "ja";
            case SystemLanguage.Korean: return "ko";
            case SystemLanguage.Russian: return "ru";
            default: return "en";
        }
    }
}
