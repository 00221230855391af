/*
 * Finds extensions for a call-by-name lookup. A keypad digit string is matched letter by letter
 * against each extension's lowercased last name. Only extensions that have a Self_id_prompt.wav
 * under the voicemail Data folder are returned, each holding that file's path and its number.
 */
using System;
using System.Collections;
using System.IO;
using SOLLAVEX.Configuration;

class CbnUser
{
    private CbnUser(string sid, string sdn)
    {
        sSelfId = sid;
        sDN = sdn;
    }

    public string sSelfId;
    public string sDN;

    /// <summary>
    /// Keypad letters indexed by digit. 0 and 1 map to themselves, so only a name character '0' or
    /// '1' matches them.
    /// </summary>
    static string[] digits = new string[]{
        "0",
        "1",
        "abc",
        "def",
        "ghi",
        "jkl",
        "mno",
        "pqrs",
        "tuv",
        "wxyz"
    };

    public static CbnUser[] Enlist(string mask)
    {
        Extension[] users = PhoneSystem.Root.GetExtensions();
        string vmpath = Utils.GetVoicemailPath();
        vmpath = Path.GetFullPath(Path.Combine(vmpath, "Data"));

        ArrayList ar = new ArrayList();
        foreach (Extension ext in users)
        {
            if (!Matches(ext.LastName.ToLowerInvariant(), mask))
                continue;

            string fpth = Path.Combine(vmpath, ext.Number);
            fpth = Path.Combine(fpth, @"Self_id_prompt.wav");
            if (File.Exists(fpth))
                ar.Add(new CbnUser(fpth, ext.Number));
        }

        CbnUser[] ret = new CbnUser[ar.Count];
        ar.CopyTo(ret);
        return ret;
    }

    /// <summary>
    /// Prefix match. Mask "526" matches "jackson" because j is on 5, a is on 2 and c is on 2. A
    /// mask longer than the name never matches.
    /// </summary>
    private static bool Matches(string name, string mask)
    {
        if (mask.Length > name.Length)
            return false;

        char[] masks = mask.ToCharArray();
        char[] names = name.ToCharArray();

        for (int i = 0; i < masks.Length; i++)
        {
            int digit = masks[i] - '0';
            if (digits[digit].IndexOf(names[i]) == -1)
                return false;
        }

        return true;
    }
}
