/*
 * Static helpers for a Unity game: a once-per-day reset of ad-watch progress, random picks
 * (ranges, weighted choices, shuffles, chance rolls), countdown text, click throttling for
 * list-item buttons, alpha fades and animated currency labels. The methods do not call each other
 * in any required order. The one piece of shared state is nextClickTime, which IsClickNoQuick
 * reads and moves forward, and every handler installed through InitGButton with throttling on
 * passes through it, so all such buttons share one cooldown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Networking;
using System.Linq;
using UnityEngine.UI;

public static class GameUtils
{
    /// <summary>
    /// Time.time before which a further click is treated as too quick. It is shared by every
    /// throttled button.
    /// </summary>
    private static float nextClickTime;

    /// <summary>
    /// Stores today's DateTime.ToString() text and compares later calls against it as a plain
    /// string. The first ever call only records the date. A call on a different day clears
    /// VideoWatchCount and ad_task_record, then records the new date. A call on the same day does
    /// nothing.
    /// </summary>
    public static void CheckAdTimes()
    {
        var date = DateTime.Today;
        string savedDate = PlayerPrefs.GetString("task_ad_times");

        if (string.IsNullOrEmpty(savedDate))
        {
            PlayerPrefs.SetString("task_ad_times", date.ToString());
            return;
        }

        if (savedDate != date.ToString())
        {
            GameData.VideoWatchCount.Value = 0;
            SaveManager.GetSaveObject().ad_task_record = new List<int>();
            PlayerPrefs.SetString("task_ad_times", date.ToString());
            return;
        }
    }

    /// <summary>
    /// Switches the whole GameObject that carries the component, not just the component itself.
    /// </summary>
    public static void SetActive(this Component component, bool isActive)
    {
        component.gameObject.SetActive(isActive);
    }

    public static Dictionary<int, int> activeTimes = new Dictionary<int, int>();

    public static Dictionary<int, int> activeTimes_saveingpot = new Dictionary<int, int>();

    /// <summary>
    /// Works in place. Each position i is swapped with a position drawn from the whole list, so an
    /// item can move several times. Empty and one-item lists come back unchanged.
    /// </summary>
    public static void RandomSortList<T>(List<T> list)
    {
        System.Random
            rnd = new System.Random();
        for (int i = 0; i < list.Count; i++)
        {
            int
                rndId = rnd.Next(list.Count);
            T
                temp = list[rndId];
            list[rndId] = list[i];
            list[i] = temp;
        }
    }

    /// <summary>
    /// Negative input counts as 0. Example with 3725 seconds: Minute gives "62:05", because minutes
    /// are not wrapped; Hour gives "01:02:05"; Day with 90061 seconds gives "1 Days 01:01:01".
    /// Second returns the raw number. Any other unit returns only the two-digit seconds.
    /// </summary>
    public static string FormatTime(int second, TimeUnit countDownType = TimeUnit.Second,string dayFormat = "")
    {
        StringBuilder
            sb = new StringBuilder();

        if (second < 0)
        {
            second = 0;
        }

        if (TimeUnit.Second == countDownType)
        {
            sb.Append(second);
            return sb.ToString();
        }

        int
            ss = second % 60;
        sb.Append(ss);
        if (ss < 10)
        {
            // Inserting the int 0 adds the character '0', which pads single digits to two places.
            sb.Insert(0, 0);
        }

        int
            mm = second / 60;
        if (countDownType == TimeUnit.Minute)
        {
            sb.Insert(0, ":");
            sb.Insert(0, mm);
            return sb.ToString();
        }

        int
            hh = mm / 60;
        if (countDownType == TimeUnit.Hour)
        {
            // Keeps only the minutes within the current hour, because the hours are shown
            // separately.
            if (mm >= 60)
            {
                mm %= 60;
            }

            sb.Insert(0, ":");
            sb.Insert(0, mm);
            if (mm < 10)
            {
                sb.Insert(0, 0);
            }

            sb.Insert(0, ":");
            sb.Insert(0, hh);
            if (hh < 10)
            {
                sb.Insert(0, 0);
            }

            return sb.ToString();
        }

        int
            day = hh / 24;
        if (countDownType == TimeUnit.Day)
        {
            if (mm >= 60)
            {
                mm %= 60;
            }

            sb.Insert(0, ":");
            sb.Insert(0, mm);
            if (mm < 10)
            {
                sb.Insert(0, 0);
            }

            if (hh >= 24)
            {
                hh %= 24;
            }

            sb.Insert(0, ":");
            sb.Insert(0, hh);
            if (hh < 10)
            {
                sb.Insert(0, 0);
            }

            if (string.IsNullOrEmpty(dayFormat))
            {
                dayFormat = "Days";
            }
            sb.Insert(0, $" {dayFormat} ");
            sb.Insert(0, day);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Unity's int overload excludes end, so (1, 4) yields 1 to 3. When begin equals end it returns
    /// begin.
    /// </summary>
    public static int RandomRange(int begin, int end)
    {
        return UnityEngine.Random.Range(begin, end);
    }

    /// <summary>
    /// Builds cumulative weights and returns the first key whose running total exceeds the roll.
    /// Example {A:1, B:3}: the roll is 0 to 3, 0 gives A, and 1 to 3 give B. Zero-weight keys are
    /// never picked. If all weights are zero, the result is default(T).
    /// </summary>
    public static T RandomWeight<T>(Dictionary<T, int> weightDic)
    {
        int sum = 0;
        foreach (var item in weightDic)
        {
            sum += item.Value;
        }
        int rate = Random.Range(0, sum);

        int tempWeight = 0;
        foreach (var item in weightDic)
        {
            tempWeight += item.Value;
            if (rate < tempWeight)
            {
                return item.Key;
            }
        }

        return default(T);
    }

    /// <summary>
    /// A null button is ignored. With isQuickClickCheck on, a click that IsClickNoQuick rejects
    /// never reaches action.
    /// </summary>
    public static void InitGButton(ListItemBase button, Action action,
                                   bool isNetworkCheck = false, bool isQuickClickCheck = true)
    {
        button?.onClick.Set(() =>
                            {
                                if (isQuickClickCheck&&
                                    !IsClickNoQuick())
                                {
                                    return;
                                }
                                action?.Invoke();
                            });
    }

    /// <summary>
    /// A null array gives 0. A two-element array gives a value from range[0] up to, but not
    /// including, range[1]. Any other length gives range[0], and an empty array throws.
    /// </summary>
    public static int RandomRange(int[] range)
    {
        if (range == null)
        {
            return 0;
        }
        if (range.Length == 2)
        {
            return RandomRange(range[0], range[1]);
        }
        return range[0];
    }

    /// <summary>
    /// Starts from half opacity, not zero, then tweens alpha to 1 after delay. The tween is
    /// returned so the caller can chain onto it. A null item gives null.
    /// </summary>
    public static TweenHandle FadeIn(ListItemBase obj, float duration = 0.3f, float delay = 0f)
    {
        if (obj == null)
        {
            return null;
        }

        obj.alpha = 0.5f;
        return obj.TweenFade(1f, duration).SetDelay(delay);
    }

    /// <summary>
    /// An accepted click opens a 0.3 s window. A click inside that window is rejected and moves the
    /// window's end to 0.1 s after itself. Example: accept at 1.0, reject at 1.2 (end becomes 1.3),
    /// reject at 1.25 (end 1.35), accept at 1.4.
    /// </summary>
    public static bool IsClickNoQuick()
    {
        if (Time.time < nextClickTime)
        {
            nextClickTime = Time.time + 0.1f;
            return false;
        }

        nextClickTime = Time.time + 0.3f;
        return true;
    }

    /// <summary>
    /// Reads only the first two elements, and the upper bound is excluded.
    /// </summary>
    public static int RandomInt(this IList<int> array)
    {
        return UnityEngine.Random.Range(array[0], array[1]);
    }

    /// <summary>
    /// Converts Unix seconds to local time, then compares calendar dates with the local today.
    /// </summary>
    public static bool IsToday(long timestamp)
    {
        DateTime timeDate = DateTimeOffset.FromUnixTimeSeconds(timestamp).ToLocalTime().DateTime;
        return timeDate.Date == DateTime.Today;
    }

    /// <summary>
    /// Unity's float roll includes both 0 and 1, so a chance of 1 always succeeds. A chance of 0
    /// succeeds only on an exact 0.
    /// </summary>
    public static bool GetBoolByChance(float chance)
    {
        if (UnityEngine.Random.Range(0f, 1f) <= chance)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds exactly the same text as FormatTime for the same arguments, so any change to one
    /// format must be repeated here.
    /// </summary>
    public static string TimeFormat(int second, TimeUnit countDownType = TimeUnit.Second,string dayFormat = "")
    {
        StringBuilder
            sb = new StringBuilder();

        if (second < 0)
        {
            second = 0;
        }

        if (TimeUnit.Second == countDownType)
        {
            sb.Append(second);
            return sb.ToString();
        }

        int
            ss = second % 60;
        sb.Append(ss);
        if (ss < 10)
        {
            sb.Insert(0, 0);
        }

        int
            mm = second / 60;
        if (countDownType == TimeUnit.Minute)
        {
            sb.Insert(0, ":");
            sb.Insert(0, mm);
            return sb.ToString();
        }

        int
            hh = mm / 60;
        if (countDownType == TimeUnit.Hour)
        {
            if (mm >= 60)
            {
                mm %= 60;
            }

            sb.Insert(0, ":");
            sb.Insert(0, mm);
            if (mm < 10)
            {
                sb.Insert(0, 0);
            }

            sb.Insert(0, ":");
            sb.Insert(0, hh);
            if (hh < 10)
            {
                sb.Insert(0, 0);
            }

            return sb.ToString();
        }

        int
            day = hh / 24;
        if (countDownType == TimeUnit.Day)
        {
            if (mm >= 60)
            {
                mm %= 60;
            }

            sb.Insert(0, ":");
            sb.Insert(0, mm);
            if (mm < 10)
            {
                sb.Insert(0, 0);
            }

            if (hh >= 24)
            {
                hh %= 24;
            }

            sb.Insert(0, ":");
            sb.Insert(0, hh);
            if (hh < 10)
            {
                sb.Insert(0, 0);
            }

            if (string.IsNullOrEmpty(dayFormat))
            {
                dayFormat = "Days";
            }
            sb.Insert(0, $" {dayFormat} ");
            sb.Insert(0, day);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Assumes the balance already includes coin and counts from balance minus coin up to the
    /// balance. For example, a coin balance of 1500 and coin 200 count from 1300 to 1500 over time
    /// seconds. Id 102 reads Ticket; any other id reads Coin. Only the coin branch rewrites the
    /// label with the exact stored balance when the tween completes.
    /// </summary>
    public static void ShowNumAnim(TextLabel text_gold, decimal coin, int id = 102, float time = 1f) 
    { 
        decimal number = (id == 102) ? GameData.Ticket.Value : (decimal)GameData.Coin.Value;
        decimal oldCoin = number - coin; 
        if (id == 102) 
        { 
            DOVirtual.Float((float) oldCoin, (float)number, time, (a) => 
            {
                text_gold.text = GameHelper.Get102Str((decimal)a) ?? "";
            }); 
        } 
        else 
        { 
            DOVirtual.Float((float)oldCoin, (float)number, time, (a) => 
            { 
                text_gold.text = GameHelper.Get101Str((decimal)a) ?? "";
            }) 
            .OnComplete(() => 
                        { 
                            text_gold.text = GameHelper.Get101Str((decimal)GameData.Coin.Value) ?? ""; 
                        }); 
        } 
    }

    /// <summary>
    /// The roll uses Unity's float overload, which can return sum itself, so that case maps to the
    /// last index. Example [2, 0, 6]: 1.5 gives 0, 5 gives 2, and 8 gives 2. Zero weights are
    /// skipped. An empty list returns -1 through Count - 1.
    /// </summary>
    public static int RandomWeight(List<int> weightArray)
    {
        float sum = 0f;
        for (int i = 0; i < weightArray.Count; i++)
        {
            sum += weightArray[i];
        }

        float rate = UnityEngine.Random.Range(0, sum);
        if (rate >= sum)
            return weightArray.Count - 1;
        float tempSum = 0;
        for (int i = 0; i < weightArray.Count; i++)
        {
            tempSum += weightArray[i];
            if (rate < tempSum)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Adds 1 to the exclusive upper bound, so {5, 10} yields 5 to 10 inclusive.
    /// </summary>
    public static int RandomRangeIncludeEnd(int[] range)
    {
        if (range == null)
        {
            return 0;
        }
        if (range.Length == 2)
        {
            return RandomRange(range[0], range[1] + 1);
        }
        return range[0];
    }

    /// <summary>
    /// Forces full opacity first, so the fade always runs from 1 to 0.
    /// </summary>
    public static TweenHandle FadeOut(ListItemBase obj, float duration = 0.3f, float delay = 0f)
    {
        if (obj == null)
        {
            return null;
        }

        obj.alpha = 1f;
        return obj.TweenFade(0f, duration).SetDelay(delay);
    }

    public static string GetAppSavePath()
    {
        return Application.persistentDataPath;
    }

    /// <summary>
    /// Same cumulative pick as RandomWeight, but with no guard for a roll equal to the total. That
    /// roll, an empty array or an all-zero array returns -1.
    /// </summary>
    public static int GetIndexByChanceList(int[] chanceList)
    {
        float sum = 0;
        for (int i = 0; i < chanceList.Length; i++)
        {
            sum += chanceList[i];
        }

        float rate = UnityEngine.Random.Range(0, sum);
        float tempSum = 0;
        for (int i = 0; i < chanceList.Length; i++)
        {
            float chance = chanceList[i];
            tempSum += chance;
            if (rate < tempSum)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Unlike the int overload, this float overload can return end itself.
    /// </summary>
    public static float RandomRange(float begin, float end)
    {
        return UnityEngine.Random.Range(begin, end);
    }
}
