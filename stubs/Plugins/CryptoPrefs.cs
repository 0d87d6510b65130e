// Stand-in for CryptoPrefs, the encrypted PlayerPrefs wrapper that src/GoldInfo.cs keeps the
// wallet in. Values are kept in UnityEngine.PlayerPrefs under keys prefixed "CryptoPrefs.", apart
// from the game's own PlayerPrefs keys.
using UnityEngine;

public static class CryptoPrefs
{
    private const string Prefix = "CryptoPrefs.";

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(Prefix + key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(Prefix + key, value);
    }

    public static int GetInt(string key, int defaultValue)
    {
        if (!PlayerPrefs.HasKey(Prefix + key))
        {
            return defaultValue;
        }
        return PlayerPrefs.GetInt(Prefix + key);
    }
}
