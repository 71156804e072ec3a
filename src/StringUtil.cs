public static class StringUtil
{
    /// <summary>
    /// 转换为 double
    /// </summary>
    public static double ToDouble(this string str)
    {
        double d = 0;
        double.TryParse(str, out d);
        return d;
    }

    /// <summary>
    /// 转换为 float
    /// </summary>
    public static float ToFloat(this string str)
    {
        float f = 0;
        float.TryParse(str, out f);
        return f;
    }

    /// <summary>
    /// 是否为空或者纯空格字符串
    /// </summary>
    public static bool IsNullOrWhiteSpace(this string str)
    {
        return string.IsNullOrWhiteSpace(str);
    }

}
