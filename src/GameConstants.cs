/*
 * Shared constants for asset-bundle folder, file and manifest names and paths, plus a separator
 * and a marker file name and tag.
 */
using UnityEngine;

public static class GameConstants
{
    public readonly static string Separator = "|";
    /// <summary>
    /// The const fields it reads are compile-time values, so the order of fields does not matter;
    /// this gives "AssetBundles.manifest".
    /// </summary>
    public readonly static string ManifestFileName = $"{GameConstants.AssetBundlesFolder}{GameConstants.ManifestExtension}";
    /// <summary>
    /// Application.dataPath is the project's Assets folder in the editor, so the bundles land in a
    /// folder beside it.
    /// </summary>
    public readonly static string AssetBundleOutputPath = $"{Application.dataPath}/../AssetBundle/{GameConstants.AssetBundlesFolder}";//Bundle資料夾路徑
    public const string AssetsRoot = "Assets/GartaZaAssets/";
    public const string AssetBundleExtension = ".assetbundle";
    public const string AssetBundlesFolder = "AssetBundles";
    public const string ManifestExtension = ".manifest";
    public const string LoveLegendFileName = "LoveLegendFile.txt";
    public const string LoveLegendTag = "[ LoveLegend ]";
    public const string BundleKey = "YOUR_16_CHAR_KEY";
}
