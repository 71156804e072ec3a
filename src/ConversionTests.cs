/*
 * Runs a fixed list of conversion checks against the As<T>() extension and logs each outcome.
 * AsTestRun calls AssertEqual once per case. AssertEqual compares the actual and expected values
 * with JsonEquality.DeepEquals, then logs an info line on a match or a warning otherwise, so a
 * failing case never stops the run. Cases share no state and can run in any order.
 */
using System;
using System.Collections.Generic;

public static class ConversionTests
{
    /// <summary>
    /// Builds the log text for a value: "null" for null, byte and int arrays joined as "[1, 2, 3]",
    /// and anything else through ToString, so other arrays show only their type name.
    /// </summary>
    private static string FormatValue<T>(T value) => (object)value == null ? "null" : (value is byte[] bytes ? $"[{string.Join(", ", bytes)}]" : (value is int[] ints ? $"[{string.Join(", ", ints)}]" : value.ToString()));

    /// <summary>
    /// The label and both values go into one message, and the outcome only picks the log level;
    /// nothing is thrown or counted.
    /// </summary>
    static void AssertEqual<T>(string label, T actual, T expected)
    {
        var isEqual = JsonEquality.DeepEquals(actual, expected);

        var message = $"{label} => 结果: {FormatValue(actual)}, 期望: {FormatValue(expected)}";
        if (isEqual) Log2.Info("As<T>()", message, true);
        else Log2.Warning("As<T>()", message, true);
    }

    public static void AsTestRun()
    {
        AssertEqual<int>("int 到 int", 123.As<int>(), 123);
        AssertEqual<int>("float 到 int", 123.1f.As<int>(), 123);
        AssertEqual<decimal>("double 到 decimal", 99.99.As<decimal>(), 99.99m);
        AssertEqual<long>("int 到 long", 100.As<long>(), 100L);

        AssertEqual<int>("字符串 到 int", "123".As<int>(), 123);
        AssertEqual<float>("字符串 到 float", "45.67".As<float>(), 45.67f);
        AssertEqual<bool>("字符串 到 bool", "true".As<bool>(), true);
        AssertEqual<DateTime>("字符串 到 DateTime", "2023-01-01".As<DateTime>(), new DateTime(2023, 1, 1));

        // Empty, null and unparsable strings are all expected to give default(int), which is 0,
        // rather than throw.
        AssertEqual<int>("空字符串 到 int", "".As<int>(), 0);
        AssertEqual<int>("null字符串 到 int", ((string)null).As<int>(), 0);
        AssertEqual<int>("非法字符串 到 int", "abc".As<int>(), 0);
        AssertEqual<float>("科学计数法字符串 到 float", "1.23E+5".As<float>(), 123000f);

        AssertEqual<string>("int 到 字符串", 42.As<string>(), "42");
        // The culture argument sets the decimal separator: the same float is expected as "3.14159"
        // under en-US and "3,14159" under de-DE.
        AssertEqual<string>("float 到 字符串（en-US）", 3.14159f.As<string>(null, null, new System.Globalization.CultureInfo("en-US")), "3.14159");
        AssertEqual<string>("float 到 字符串（de-DE）", 3.14159f.As<string>(null, null, new System.Globalization.CultureInfo("de-DE")), "3,14159");
        AssertEqual<string>("DateTime 到 字符串（格式化）", new DateTime(2024, 5, 1).As<string>(null, "yyyy-MM-dd"), "2024-05-01");

        // Null and DBNull inputs are expected to give the target type's default: 0 for int, null
        // for string.
        AssertEqual<int>("null 到 int", ((object)null).As<int>(), 0);
        AssertEqual<string>("null 到 string", ((object)null).As<string>(), null);
        AssertEqual<int>("DBNull 到 int", ((object)System.DBNull.Value).As<int>(), 0);

        AssertEqual<string>("枚举 到 string", Color2.Red.As<string>(), "Red");
        AssertEqual<Color2>("字符串 到 枚举", "Green".As<Color2>(), Color2.Green);

        // Only the Name of the parsed Person is checked, since Person defines no equality of its
        // own.
        var json = "{\"Name\":\"Alice\",\"Age\":30}";
        AssertEqual<string>("JSON 字符串 到 Person", json.As<Person>().Name, "Alice");

        AssertEqual<string>("对象 到 JSON 字符串", new Person { Name = "Alice", Age = 30 }.As<string>(),
            Newtonsoft.Json.JsonConvert.SerializeObject(new Person { Name = "Alice", Age = 30 }));

        // Each string element is converted on its own, so {"1","2","3"} is expected as [1, 2, 3].
        AssertEqual<List<int>>("字符串数组 到 List<int>", new[] { "1", "2", "3" }.As<List<int>>(), new List<int> { 1, 2, 3 });

        AssertEqual<float[]>("List<float> 到 float[]", new List<float> { 1.1f, 2.2f }.As<float[]>(), new float[] { 1.1f, 2.2f });
        AssertEqual<int[]>("空集合 到 int[]", new string[] { }.As<int[]>(), new int[] { });

        var bytes = System.Text.Encoding.UTF8.GetBytes("hello");
        AssertEqual<string>("byte[] 到 base64 string", bytes.As<string>(), "hello");
        AssertEqual<string>("base64 string 到 byte[]", BitConverter.ToString("hello".As<byte[]>()), BitConverter.ToString(bytes));

        // "1,23" under de-DE and "1.23" under en-US are both expected to parse to 1.23f.
        AssertEqual<float>("字符串小数（德语） 到 float", "1,23".As<float>(0f, null, new System.Globalization.CultureInfo("de-DE")), 1.23f);
        AssertEqual<float>("字符串小数（英语） 到 float", "1.23".As<float>(0f, null, new System.Globalization.CultureInfo("en-US")), 1.23f);

        // ❗ 失败转换测试
        AssertEqual<Person>("非法 JSON 到 Person（失败返回 null）", "{invalid}".As<Person>(), null);
        // An object with no numeric form is expected to fall back to 0, while its string form is
        // expected to match Newtonsoft's serialization.
        AssertEqual<int>("不能转的对象 到 int", new Person { Name = "A" }.As<int>(), 0);
        AssertEqual<string>("不能转的对象 到 string（fallback 到 JsonConvert）", new Person { Name = "A", Age = 20 }.As<string>(),
         Newtonsoft.Json.JsonConvert.SerializeObject(new Person { Name = "A", Age = 20 }));
    }

    /// <summary>
    /// Enum converted by name in both directions.
    /// </summary>
    private enum Color2
    {
        Red,
        Green,
        Blue
    }

    /// <summary>
    /// Plain type for the JSON parse and serialize cases.
    /// </summary>
    private class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
    }
}
