/*
 * Defines serializable level data and static loaders that read a JSON file from Unity's
 * StreamingAssets folder and parse it with JsonUtility. LevelData and ArrowData hold the fields
 * read from JSON. Fields marked NonSerialized are skipped by JsonUtility and keep their defaults
 * after loading; they carry path points, scene objects and movement state that are filled in at
 * runtime. All five loader methods run the same three steps. LevelSet wraps a list of levels for a
 * file that holds several.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// 关卡数据结构
[System.Serializable]
public class LevelData
{
    public int levelId;
    public string levelName;
    public int gridRows;
    public int gridCols;
    public int pointSpacing;
    public List<ArrowData> arrows;
}

// 单条箭头数据
[System.Serializable]
public class ArrowData
{
    public int id;
    public int startPoint;
    public List<string> path;

    // AI 解谜用：箭头终点
    [System.NonSerialized]
    public int endPoint;

    [System.NonSerialized] public string color;
    [System.NonSerialized] public string defaultDir;

    [System.NonSerialized] public List<Vector2> pathPointList;      // 不可变离散路径点
    [System.NonSerialized] public List<UiComponent> lineUnits;      // 路径马赛克段
    [System.NonSerialized] public UiComponent arrowObj;             // 箭头本体

    [System.NonSerialized] public bool isMoving = false;            // 仅当前移动箭头置 true
    [System.NonSerialized] public List<Vector2> originalLinePos;    // 线段初始位置
    [System.NonSerialized] public Vector2 originalArrowPos;         // 箭头初始位置

    [System.NonSerialized] public List<Vector2> totalTrack;         // 总位移点列表
    [System.NonSerialized] public List<int> lineTrackIndex;         // 线段匹配总点列表下标
    [System.NonSerialized] public int arrowTrackIndex;              // 箭头匹配总点列表下标

    [System.NonSerialized] public string finalMoveDir;              // 移动完成最终归位方向
    [System.NonSerialized] public float movedDistance;              // 已累计平滑移动距离
    [System.NonSerialized] public float trackTotalLength;           // 轨迹总长度

    [System.NonSerialized] public List<float> lineInitOffsets;      // 翻转前：横线段起始偏移量
    [System.NonSerialized] public float arrowInitOffset;            // 翻转前：箭头起始校准偏移量
    [System.NonSerialized] public Color runtimeColor;               // 运行时颜色
}

/// <summary>
/// 外部关卡读取工具类
/// 使用Streaming Assets方式，添加新关卡只需要添加数据文件，不需要修改代码
/// </summary>
public static class LevelLoader
{
    // 读取外部关卡JSON
    public static LevelData LoadLevel(string fileName)
    {
        // If fileName is an absolute path, Path.Combine returns it unchanged and ignores the
        // StreamingAssets root.
        string jsonPath = Path.Combine(Application.streamingAssetsPath, fileName);
        // File.ReadAllText throws if the file is missing, so the exception reaches the caller.
        string jsonStr = File.ReadAllText(jsonPath);
        // FromJson expects a top-level JSON object whose keys match the public field names.
        // Unknown keys are ignored, and absent keys leave the field at its default.
        return JsonUtility.FromJson<LevelData>(jsonStr);
    }

    public static LevelData LoadLevelFromStreaming(string fileName)
    {
        string jsonPath = Path.Combine(Application.streamingAssetsPath, fileName);
        string jsonStr = File.ReadAllText(jsonPath);
        return JsonUtility.FromJson<LevelData>(jsonStr);
    }

    public static LevelData LoadLevelData(string fileName)
    {
        string jsonPath = Path.Combine(Application.streamingAssetsPath, fileName);
        string jsonStr = File.ReadAllText(jsonPath);
        return JsonUtility.FromJson<LevelData>(jsonStr);
    }

    public static LevelData ParseLevelFile(string fileName)
    {
        string jsonPath = Path.Combine(Application.streamingAssetsPath, fileName);
        string jsonStr = File.ReadAllText(jsonPath);
        return JsonUtility.FromJson<LevelData>(jsonStr);
    }

    public static LevelData ReadLevelJson(string fileName)
    {
        string jsonPath = Path.Combine(Application.streamingAssetsPath, fileName);
        string jsonStr = File.ReadAllText(jsonPath);
        return JsonUtility.FromJson<LevelData>(jsonStr);
    }
}

// 全关卡数据集合（解析levels.json用）
[System.Serializable]
public class LevelSet
{
    /// <summary>
    /// JsonUtility cannot parse a bare top-level array, so the level list has to sit under a
    /// "levels" key in an object.
    /// </summary>
    public List<LevelData> levels;
}
