/*
 * Holds a scene singleton that turns a level number into CurrentLevel. LoadLevel builds LevelData
 * from the ArrowGameConfig list and parses the arrows JSON, while LoadLevelByName reads a JSON
 * TextAsset from Resources.
 */
using UnityEngine;
using IgnoreOPS;
using System.Collections.Generic;
public class LevelManager : MonoBehaviour
{
    public static LevelManager Current { get; private set; }

    // 关卡文件夹路径（Resources下的Levels/lv）
    private const string LEVEL_FOLDER = "Levels/lv";

    // 当前关卡数据
    public LevelData CurrentLevel { get; private set; }

    // 初始化单例
    private void Awake()
    {
        // A duplicate destroys itself; OnDestroy clears Current only when this object owns it.
        if (Current != null && Current != this)
        {
            Destroy(gameObject);
            return;
        }
        Current = this;
    }

    private void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    /// <summary>
    /// 根据关卡ID加载指定关卡
    /// </summary>
    /// <param name="levelId">关卡ID（从1开始）</param>
    public bool LoadLevel(int levelId)
    {

        // Converts the 1-based id to a list index, so an id of 0 or less is rejected. Log messages
        // below print this zero-based index.
        --levelId; // 转换为0-based索引

        if (levelId < 0)
        {
            Debug.LogError("关卡ID必须大于0");
            return false;
        }


      var configs= ConfigManager.GetConfig<ArrowGameConfig>();

        // Ids past the end fall back to the last level; with 12 configs, id 20 loads index 11.
        if (levelId >= configs.Count)
        {
            levelId = configs.Count - 1;
        }

        var cfg = configs[levelId];

        if (cfg == null)
        {
            Debug.LogError($"关卡文件加载失败：{LEVEL_FOLDER}{levelId}");
            return false;
        }

        // 解析JSON数据
        LevelData  levelData = new LevelData
        {
            levelId = cfg.id,
            levelName = cfg.levelName,
            gridRows = cfg.gridRows,
            gridCols = cfg.gridCols,
            pointSpacing = cfg.pointSpacing,
            arrows = JsonHelper.ToObject<List<ArrowData>>(cfg.arrows)
        };


        // 赋值当前关卡数据
        CurrentLevel = levelData;

        // 安全验证
        if (CurrentLevel == null || CurrentLevel.arrows == null)
        {
            // Returns false if the arrows JSON did not yield a list, even though CurrentLevel has
            // already been replaced.
            Debug.LogError($"关卡 {levelId} 配置解析失败");
            return false;
        }

        Debug.Log($"关卡 {levelId} 加载成功：{CurrentLevel.levelName}，箭头数：{CurrentLevel.arrows.Count}");
        return true;
    }

    /// <summary>
    /// 直接通过关卡资源路径加载
    /// </summary>
    /// <param name="fileName">关卡资源路径（不含扩展名）</param>
    public bool LoadLevelByName(string fileName)
    {
        TextAsset levelFile = Resources.Load<TextAsset>(fileName);

        if (levelFile == null)
        {
            Debug.LogError("关卡文件加载失败：" + fileName);
            return false;
        }

        // Replaces CurrentLevel whether or not parsing succeeds.
        CurrentLevel = JsonUtility.FromJson<LevelData>(levelFile.text);
        return CurrentLevel != null;
    }
}
