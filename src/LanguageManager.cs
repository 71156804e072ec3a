public static class LanguageManager
{
    // Portuguese players may leave the last name empty.
    public static bool isPt() => Localization.getCurrentLanguage() == "pt";
}
