/*
 * Detects and masks banned words taken from the localized SHIELD_WORD_LIST entry, a
 * comma-separated list that is loaded on first use and then cached. ContainShieldWord splits the
 * text on every listed word. ReplaceShieldWord runs that check first and then swaps each listed
 * word for an asterisk.
 */
using Assets.Src.Core.Common;

public static class ShieldWordUtil {
    private static string[] shieldWordList;

    private const string STAR = "*";

    public static bool ContainShieldWord(string content) {
        if (content.IsNotBlank()) {
            string[] args = content.Split(ShieldWordArr, System.StringSplitOptions.None);
            // Splitting "abcd" on the list {"bc"} gives "a" and "d". Two pieces mean a match was
            // found, while one piece means no listed word occurs.
            if (args.Length == 1) {
                return false;
            } else {
                return true;
            }
        }
        return false;
    }

    private static string[] ShieldWordArr {
        get {
            // The list is loaded only while the cached array is blank, so later calls reuse it.
            // Blank entries from empty items between commas are dropped.
            if (shieldWordList.IsBlank()) {
                shieldWordList = "SHIELD_WORD_LIST".GetLan().SplitByChar(',').Stream().Filter(FFExtensions.IsNotBlank).ToArray();
            }
            return shieldWordList;
        }
    }

    public static string ReplaceShieldWord(string content) {
        string result = content.Clone().ToString();
        if (ContainShieldWord(result)) {
            // Each word is replaced by a single asterisk whatever its length, so "bad" becomes
            // "*".
            foreach (string shieldWord in ShieldWordArr)
                result = result.Replace(shieldWord, STAR);
        }
        return result;
    }

    /// <summary>
    /// Builds a mask with one asterisk per character of the slice from startSubIndex up to
    /// endIndex, then replaces every occurrence of that slice in temp.
    /// </summary>
    private static string ReplaceSingleWord(string temp, int startSubIndex, int endIndex) {
        string str = temp.Substring(startSubIndex, endIndex - startSubIndex);
        string star = string.Empty;

        foreach (char c in str) {
            star += STAR;
        }

        return temp.Replace(str, star);
    }
}
