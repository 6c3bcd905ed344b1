using UnityEngine;

public class LanguageManager
{
    /// <summary>
    /// The key's entry in Resources/Language/[systemLanguage], key=value lines, else the key itself.
    /// </summary>
    public static string Get(string key)
    {
        TextAsset table = Resources.Load<TextAsset>("Language/" + Application.systemLanguage);
        if (table != null)
        {
            foreach (string line in table.text.Split('\n'))
            {
                if (line.StartsWith(key + "="))
                {
                    return line.Substring(key.Length + 1).TrimEnd('\r');
                }
            }
        }
        return key;
    }
}
