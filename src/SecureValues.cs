/*
 * Stores game progress values in PlayerPrefs as strings encrypted with AES.Encrypt, and reads them
 * back with fallbacks. Each getter encrypts a default value, passes it as the PlayerPrefs default,
 * and decrypts what it reads. On a failed decrypt or parse, it writes the encrypted default back
 * and sends a Unity Analytics event. Setters take values already formatted as text and encrypt
 * them with the same key and PlayerPrefs name their getter uses, so a getter and its setter must
 * change together.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;

public static class SecureValues
{
    /// <summary>
    /// Reads the stored day number, or 1 when nothing is stored. If the stored text cannot be
    /// decrypted, the method uses the encrypted default and saves it. If the decrypted text is not
    /// an integer, the result is 1 and the entry is reset.
    /// </summary>
    public static int GetCurDay()
    {
        string key = "~5h6@mut";
        string prefsKey = "Day";

        int value = 1;
        
        string valueEncryptedFirst = AES.Encrypt(value.ToString(), key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            // Decrypting the default encrypted above gives back its own text, so the parse below
            // sees "1".
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curDayDecrypt failed");
        }

        try
        {
            // int.Parse throws on empty, non-numeric or out-of-range text such as "abc" or
            // "99999999999", which leads to the reset below.
            value = int.Parse(valueDecrypted);
        }
        catch
        {
            value = 1;
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curDayParse failed");
        }
        
        return value;
    }

    /// <summary>
    /// Follows the same pattern for the last play time and defaults to the current local time. Both
    /// DateTime.ToString and DateTime.Parse use the current culture's date format.
    /// </summary>
    public static DateTime GetDateLate()
    {
        string key = "~5h6@mut";
        string prefsKey = "LastPlayTime";

        DateTime value = DateTime.Now;
        
        string valueEncryptedFirst = AES.Encrypt(value.ToString(), key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("dateLateDecrypt failed");
        }

        try
        {
            value = DateTime.Parse(valueDecrypted);
        }
        catch
        {
            value = DateTime.Now;
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("dateLateParse failed");
        }
        
        return value;
    }

    /// <summary>
    /// The text is encrypted exactly as given, so the next GetCurDay parses it only if it is an
    /// integer string such as "3".
    /// </summary>
    public static void SetCurDay(string value)
    {
        string key = "~5h6@mut";
        string prefsKey = "Day";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }

    /// <summary>
    /// The text must be something DateTime.Parse accepts, or the next GetDateLate resets the entry
    /// to the current time.
    /// </summary>
    public static void SetDateLate(string value)
    {
        string key = "~5h6@mut";
        string prefsKey = "LastPlayTime";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }

    /// <summary>
    /// Returns the decrypted installed-parts string for one car, whose PlayerPrefs name is the car
    /// index appended to a fixed prefix: car 4 reads "InstalledParts24". There is no parse step, so
    /// the caller interprets the characters of the returned string or of the eight-character
    /// default.
    /// </summary>
    public static string GetInstalledPartsStr2(int carIndex)
    {
        string key = "%oFtcE|H";
        string prefsKey = "InstalledParts2" + carIndex;

        string valueEncryptedFirst = AES.Encrypt("99999999", key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("installedPartsStr2Decrypt failed");
        }

        return valueDecrypted;
    }

    /// <summary>
    /// Writes under the same per-car name and key that GetInstalledPartsStr2 reads.
    /// </summary>
    public static void SetInstalledPartsStr2(string value, int carIndex)
    {
        string key = "%oFtcE|H";
        string prefsKey = "InstalledParts2" + carIndex;
        string valueEncrypted = AES.Encrypt(value, key);
        
        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }
    
    /// <summary>
    /// Returns the stored ciphertext as it is, or the encrypted default, without decrypting it. The
    /// default is encrypted anew on each call.
    /// </summary>
    public static string GetInstalledPartsStr2Encrypt(int carIndex)
    {
        string key = "%oFtcE|H";
        string prefsKey = "InstalledParts2" + carIndex;
        
        string valueEncryptedFirst = AES.Encrypt("99999999", key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);

        return valueEncrypted;
    }

    /// <summary>
    /// Status text that defaults to an empty string. It has no parse step, so only a failed decrypt
    /// triggers the fallback.
    /// </summary>
    public static string GetStatus()
    {
        string key = "|8m6@3g}";
        string prefsKey = "Status";

        string value = String.Empty;
        
        string valueEncryptedFirst = AES.Encrypt(value, key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("statusDecrypt failed");
        }
        
        return valueDecrypted;
    }

    /// <summary>
    /// Encrypts with the same key GetStatus decrypts with.
    /// </summary>
    public static void SetStatus(string value)
    {
        string key = "|8m6@3g}";
        string prefsKey = "Status";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }

    /// <summary>
    /// Mileage as a float, with 0 as the default. The stored text must parse with float.Parse under
    /// the current culture, for example "12.5" where the decimal separator is a dot.
    /// </summary>
    public static float GetMileage()
    {
        string key = "~5?6@m/t";
        string prefsKey = "Mileage";
        
        float value = 0f;
        
        string valueEncryptedFirst = AES.Encrypt(value.ToString(), key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("mileageDecrypt failed");
        }

        try
        {
            value = float.Parse(valueDecrypted);
        }
        catch
        {
            value = 0f;
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("mileageParse failed");
        }
        
        return value;
    }

    /// <summary>
    /// Expects text that float.Parse accepts, or the next GetMileage resets the entry to 0.
    /// </summary>
    public static void SetMileage(string value)
    {
        string key = "~5?6@m/t";
        string prefsKey = "Mileage";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }
    
    /// <summary>
    /// Win count, with 0 as the default and the same decrypt and parse fallbacks as GetCurDay.
    /// GetRaceCount below repeats this with its own key and name.
    /// </summary>
    public static int GetWinCount()
    {
        string key = "~5h0r}ut";
        string prefsKey = "Win";
        
        int value = 0;
        
        string valueEncryptedFirst = AES.Encrypt(value.ToString(), key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curWinDecrypt failed");
        }

        try
        {
            value = int.Parse(valueDecrypted);
        }
        catch
        {
            value = 0;
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curWinParse failed");
        }
        
        return value;
    }

    /// <summary>
    /// Expects an integer string, or the next GetWinCount resets the entry to 0.
    /// </summary>
    public static void SetWinCount(string value)
    {
        string key = "~5h0r}ut";
        string prefsKey = "Win";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }

    public static int GetRaceCount()
    {
        string key = "~5h|r}ut";
        string prefsKey = "Race";
        
        int value = 0;
        
        string valueEncryptedFirst = AES.Encrypt(value.ToString(), key);
        string valueEncrypted = PlayerPrefs.GetString(prefsKey, valueEncryptedFirst);
        string valueDecrypted = null;

        try
        {
            valueDecrypted = AES.Decrypt(valueEncrypted, key);
        }
        catch
        {
            valueDecrypted = AES.Decrypt(valueEncryptedFirst, key);
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curRaceDecrypt failed");
        }

        try
        {
            value = int.Parse(valueDecrypted);
        }
        catch
        {
            value = 0;
            PlayerPrefs.SetString(prefsKey, valueEncryptedFirst);

            Analytics.CustomEvent("curRaceParse failed");
        }
        
        return value;
    }

    /// <summary>
    /// Expects an integer string, or the next GetRaceCount resets the entry to 0.
    /// </summary>
    public static void SetRaceCount(string value)
    {
        string key = "~5h|r}ut";
        string prefsKey = "Race";
        string valueEncrypted = AES.Encrypt(value, key);

        PlayerPrefs.SetString(prefsKey, valueEncrypted);
    }
}
