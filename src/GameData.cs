/*
 * Keeps the game's persistent state, using PlayerPrefs for settings, currency, themes and reward
 * timers, and three text files under Application.persistentDataPath for an in-progress run. It
 * also provides colour helpers: hex conversion, a hue-wheel gradient and a fixed theme palette.
 * SaveGameProgress reads the live state from GameControl.Instance, and LoadGameProgress rebuilds
 * it through that instance's Add methods. The load must read lines in exactly the order the save
 * writes them.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Every member is static, and each PlayerPrefs-backed property reads or writes the store on each
/// access, with no cached copy.
/// </summary>
public class GameData
{
    /// <summary>
    /// 無廣告模式
    /// </summary>
    public static bool NoAds
    {
        get
        {
            // A missing key reads as 0, so NoAds is false until something sets it; any positive
            // stored value counts as true.
            if (PlayerPrefs.GetInt("NoAds") > 0)
                return true;
            else
                return false;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("NoAds", 1);
            else
                PlayerPrefs.SetInt("NoAds", 0);
        }
    }
    /// <summary>
    /// 商店
    /// 獲得最高分數
    /// </summary>
    public static int MaxScore
    {
        get
        {
            // The value lives under the key "BBTMaxRound", not "MaxScore", so changing the key
            // string would orphan existing saved scores.
            return PlayerPrefs.GetInt("BBTMaxRound");
        }
        set
        {
            PlayerPrefs.SetInt("BBTMaxRound", value);
        }
    }
    /// <summary>
    /// 商店
    /// 擁有的金幣數
    /// </summary>
    public static int Coin
    {
        get
        {
            return PlayerPrefs.GetInt("Coin");
        }
        set
        {
            PlayerPrefs.SetInt("Coin", value);
        }
    }

    /// <summary>
    /// 16 進位色碼字串 轉換 Color
    /// </summary>
    /// <param name="h"></param>
    /// <returns></returns>
    public static Color H2C(string h)
    {
        // Expects '#' at index 0 followed by six hex digits; for example "#FF8000" gives (1,
        // 128/255 ≈ 0.502, 0), with alpha left at 1. Shorter strings throw from Substring.
        return new Color((int.Parse(h.Substring(1, 2), System.Globalization.NumberStyles.HexNumber) / 255.0f)
        , (int.Parse(h.Substring(3, 2), System.Globalization.NumberStyles.HexNumber) / 255.0f)
        , (int.Parse(h.Substring(5, 2), System.Globalization.NumberStyles.HexNumber) / 255.0f));
    }

    /// <summary>
    /// Color 轉換 16 進位色碼字串
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    public static string C2H(Color c)
    {
        // Convert.ToByte rounds to the nearest integer and throws OverflowException outside 0–255,
        // so channels must stay within 0..1; alpha is not written. For example, r = 1, g = 0.5, b
        // = 0 gives 255, 128 (127.5 rounds to even), 0, which is "#FF8000".
        return string.Format("#{0:X2}{1:X2}{2:X2}"
        , Convert.ToByte(c.r * 255.0f)
        , Convert.ToByte(c.g * 255.0f)
        , Convert.ToByte(c.b * 255.0f));
    }

    public static Color GradientColor(float evaluate)
    {
        // Uses the full 0..1 channel range, giving fully saturated hues.
        return GradientColor(evaluate, 0, 1);
    }

    public static Color GradientColor(float evaluate, float min, float max)
    {
        // min is clamped first because it becomes the lower bound for max, so max is never below
        // min.
        min = Mathf.Clamp01(min);
        max = Mathf.Clamp(max, min, 1);
        evaluate -= (int)evaluate;
        if (evaluate < 0)
            evaluate = 1 + evaluate;
        evaluate = Mathf.Clamp01(evaluate);
        // Splits the cycle into six segments around the hue wheel; in each segment one channel
        // ramps between min and max while the other two are held.
        evaluate *= 6;
        // For example, evaluate 1.25 becomes 0.25, then 1.5, which falls in the second segment and
        // gives (min + 0.5·(max−min), max, min), or (0.5, 1, 0) for the full range.
        if (evaluate < 1)
            return new Color(max, min + (evaluate - 0) * (max - min), min);
        else if (evaluate < 2)
            return new Color(min + (2 - evaluate) * (max - min), max, min);
        else if (evaluate < 3)
            return new Color(min, max, min + (evaluate - 2) * (max - min));
        else if (evaluate < 4)
            return new Color(min, min + (4 - evaluate) * (max - min), max);
        else if (evaluate < 5)
            return new Color(min + (evaluate - 4) * (max - min), min, max);
        else if (evaluate < 6)
            return new Color(max, min, min + (6 - evaluate) * (max - min));
        // Reached only if the scaled value is 6 or more after the clamp.
        return Color.white;
    }

    public static bool ThemeAllUnlocked
    {
        get
        {
            // The value (2^18) − 1 = 262143 has the low 18 bits set, so "all unlocked" means
            // exactly that mask and no other bits.
            return ThemeList == (int)Mathf.Pow(2, 18) - 1;
        }
    }
    public static void ThemeUnlockAll()
    {
        ThemeList = (int)Mathf.Pow(2, 18) - 1;
    }
    public static int ThemeList
    {
        get
        {
            // When the key is missing the mask defaults to 1, so only the lowest bit is set.
            return PlayerPrefs.GetInt("ThemeList", 1);
        }
        set
        {
            PlayerPrefs.SetInt("ThemeList", value);
        }
    }
    public static int SelectTheme
    {
        get
        {
            return PlayerPrefs.GetInt("SelectTheme", 1);
        }
        set
        {
            PlayerPrefs.SetInt("SelectTheme", value);
        }
    }
    public static Color GetThemeColor(int id)
    {
        // Ids 1 to 17 map to a fixed palette; 0, negative or higher ids fall through to white.
        switch (id)
        {
            case 1: return new Color32(255, 204, 000, 255);
            case 2: return new Color32(000, 204, 000, 255);
            case 3: return new Color32(255, 000, 051, 255);
            case 4: return new Color32(204, 000, 153, 255);
            case 5: return new Color32(051, 153, 204, 255);
            case 6: return new Color32(051, 153, 153, 255);
            case 7: return new Color32(255, 153, 051, 255);
            case 8: return new Color32(153, 204, 153, 255);
            case 9: return new Color32(255, 102, 153, 255);
            case 10: return new Color32(102, 051, 102, 255);
            case 11: return new Color32(102, 204, 255, 255);
            case 12: return new Color32(051, 102, 153, 255);
            case 13: return new Color32(204, 102, 000, 255);
            case 14: return new Color32(102, 153, 102, 255);
            case 15: return new Color32(153, 102, 204, 255);
            case 16: return new Color32(051, 000, 102, 255);
            case 17: return new Color32(153, 153, 255, 255);
            default: return Color.white;
        }
    }
    //上次每日介面時間
    public static System.DateTime DailyRewardDate
    {
        get
        {
            // When the key is missing, the given default string is parsed instead. The setter
            // stores DateTime.ToString(), so reading back relies on Convert.ToDateTime parsing the
            // format the current culture produced.
            return Convert.ToDateTime(PlayerPrefs.GetString("DailyRewardDate", "001/1/1 00:00:00"));
        }
        set
        {
            PlayerPrefs.SetString("DailyRewardDate", value.ToString());
        }
    }
    //上次廣告時間
    public static System.DateTime ADRewardDate
    {
        get
        {
            return Convert.ToDateTime(PlayerPrefs.GetString("ADRewardDate", "001/1/1 00:00:00"));
        }
        set
        {
            PlayerPrefs.SetString("ADRewardDate", value.ToString());
        }
    }
    //上次廣告領取次數
    public static int ADRewardCount
    {
        get
        {
            return PlayerPrefs.GetInt("ADRewardCount");
        }
        set
        {
            PlayerPrefs.SetInt("ADRewardCount", value);
        }
    }
    //上次分享領取時間
    public static System.DateTime ShareRewardDate
    {
        get
        {
            return Convert.ToDateTime(PlayerPrefs.GetString("ShareRewardDate", "001/1/1 00:00:00"));
        }
        set
        {
            PlayerPrefs.SetString("ShareRewardDate", value.ToString());
        }
    }
    //上次分享領取次數
    public static int ShareRewardCount
    {
        get
        {
            return PlayerPrefs.GetInt("ShareRewardCount");
        }
        set
        {
            PlayerPrefs.SetInt("ShareRewardCount", value);
        }
    }

    public static int ArchiveFloor
    {
        get
        {
            return PlayerPrefs.GetInt("ArchiveFloor");
        }
        set
        {
            PlayerPrefs.SetInt("ArchiveFloor", value);
        }
    }
    public static int NextArchiveFlagFloor
    {
        get
        {
            return PlayerPrefs.GetInt("NextArchiveFlagFloor");
        }
        set
        {
            PlayerPrefs.SetInt("NextArchiveFlagFloor", value);
        }
    }


    /// <summary>
    /// 當前次數可否獲得分享獎勵
    /// </summary>
    public static bool CheckShareRewardState()
    {
        // On the first check of a new calendar day, the stored date moves to now and the count
        // restarts at 0.
        if (ShareRewardDate.Date < System.DateTime.Now.Date)
        {
            ShareRewardDate = System.DateTime.Now;
            ShareRewardCount = 0;
        }
        // Allows at most two grants per day, and each true result uses one. For example, the third
        // call on the same day returns false without changing the count.
        if (ShareRewardCount < 2)
        {
            ShareRewardCount += 1;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// These paths are built once, when the class is first initialised.
    /// </summary>
    static string GameProgressPath = Application.persistentDataPath + "/GameProgress";
    static string GameProgressPath_Box = Application.persistentDataPath + "/GameProgressBox";
    static string GameProgressPath_Prop = Application.persistentDataPath + "/GameProgressProp";
    public static void SaveGameProgress()
    {
        // Saves only when passRow is above 1; otherwise nothing is written and any earlier files
        // are left as they are.
        if (GameControl.Instance.passRow > 1)
        {
            //save common info
            StreamWriter sw = File.CreateText(GameProgressPath);
            // The line order here (row, shot position, ball count, revived, ad count, optional
            // flag row) must match the reads in LoadGameProgress.
            sw.WriteLine(GameControl.Instance.passRow);
            sw.WriteLine(GameControl.Instance.shotPosition.x + "|" + GameControl.Instance.shotPosition.y);
            sw.WriteLine(GameControl.Instance.balls.Count);
            sw.WriteLine(GameControl.Instance.revived);
            sw.WriteLine(GameControl.Instance.adRewardCount);
            // The flag line is written only when archiveFlag converts to true, so the file has
            // five or six lines.
            if (GameControl.Instance.archiveFlag)
                sw.WriteLine(GameControl.Instance.archiveFlag.Y);
            sw.Close();
            //save boxes
            sw = File.CreateText(GameProgressPath_Box);
            foreach (Box2 n in GameControl.Instance.boxes) {
                // One line per box, as row|column|maxHP|hp, separated by '|'.
                sw.WriteLine(n.Y + "|" + n.X + "|" + n.maxHP + "|" + n.hp);
            }
            sw.Close();
            //save props
            sw = File.CreateText(GameProgressPath_Prop);
            foreach (Prop n in GameControl.Instance.props)
            {
                // The prop type is stored as its integer enum value and cast back on load.
                sw.WriteLine(n.Y + "|" + n.X + "|" + (int)n.propType);
            }
            sw.Close();
        }
    }
    public static void LoadGameProgress()
    {
        Debug.Log(GameProgressPath);

        int passRow = 0;
        //load common info
        if (File.Exists(GameProgressPath))
        {
            using StreamReader sr = File.OpenText(GameProgressPath);
            int.TryParse(sr.ReadLine(), out passRow);
            string[] shootPosition = sr.ReadLine().Split('|');
            GameControl.Instance.shotPosition = new Vector2(float.Parse(shootPosition[0]), float.Parse(shootPosition[1]));
            // The saved ball count is rebuilt by adding that many balls at the restored shot
            // position.
            for (int i = int.Parse(sr.ReadLine()); i > 0; i--)
            {
                GameControl.Instance.AddBall(GameControl.Instance.shotPosition);
            }
            bool.TryParse(sr.ReadLine(), out GameControl.Instance.revived);
            int.TryParse(sr.ReadLine(), out GameControl.Instance.adRewardCount);
            // ReadLine returns null at end of file, which means no sixth line was saved and no
            // flag is added.
            var v=sr.ReadLine();
            if (v != null)
            {
                int y;
                int.TryParse(v, out y);
                GameControl.Instance.AddArchiveFlag(y);
            }
            sr.Close();
        }
        //load boxes
        if (File.Exists(GameProgressPath_Box))
        {
            using StreamReader sr = File.OpenText(GameProgressPath_Box);
            // Trim removes the final newline so the split does not end with an empty entry, and
            // blank entries are skipped below.
            string[] boxes = sr.ReadToEnd().Trim().Split('\n');
            foreach (string val in boxes) {
                if (string.IsNullOrEmpty(val))
                    continue;
                var a = val.Split('|');
                // passRow is set to each entry's saved row before the add call, so it changes
                // temporarily while boxes and props load.
                GameControl.Instance.passRow = int.Parse(a[0]);
                Box2 box=GameControl.Instance.AddBox(int.Parse(a[1]), int.Parse(a[2]));
                // hp is applied after creation, and RefreshUI is then called so the display
                // reflects the damaged value rather than maxHP.
                box.hp = int.Parse(a[3]);
                box.RefreshUI();
            }
            sr.Close();
        }
        //load props
        if (File.Exists(GameProgressPath_Prop))
        {
            using StreamReader sr = File.OpenText(GameProgressPath_Prop);
            string[] props = sr.ReadToEnd().Trim().Split('\n');
            foreach (string val in props)
            {
                if (string.IsNullOrEmpty(val))
                    continue;
                var a = val.Split('|');
                GameControl.Instance.passRow = int.Parse(a[0]);
                GameControl.Instance.AddProp(int.Parse(a[1]), (Prop.PropType)int.Parse(a[2]));
            }
            sr.Close();
        }
        // Restores the row count read from the common file, replacing the per-entry values set in
        // the two loops.
        GameControl.Instance.passRow = passRow; 
    }
    public static void ClearGameProgress() {
        //delete files
        Debug.Log(GameProgressPath);
        // Each delete is guarded, so clearing works when only some of the files exist or none do.
        if (File.Exists(GameProgressPath))
            File.Delete(GameProgressPath);
        if (File.Exists(GameProgressPath_Box))
            File.Delete(GameProgressPath_Box);
        if (File.Exists(GameProgressPath_Prop))
            File.Delete(GameProgressPath_Prop);
    }
}
