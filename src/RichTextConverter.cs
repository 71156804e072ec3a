/*
 * Converts a subset of markdown to markup through a fixed chain of regex passes: ToRichText writes
 * angle-bracket tags with heading sizes counted from 40, ToUBB writes square-bracket UBB tags with
 * sizes counted from a caller-given base. Both apply the passes in the same order, and bold runs
 * before italic so double asterisks are not taken as italics.
 */
using System;
using System.Text.RegularExpressions;


public static class RichTextConverter
{
    
    /// <summary>
    /// The first pass has no Multiline option, so its $ only trims spaces and tabs at the very end
    /// of the text.
    /// </summary>
    public static string ToRichText(string markdown)
    {
        // 清理尾部空格（保留一个换行）
        markdown = Regex.Replace(markdown, @"[ \t]+$", "");

        // 清理标题多余空格
        markdown = Regex.Replace(markdown, @"^(#{1,6})\s*(.+)$", m =>
        {
            int level = m.Groups[1].Value.Length;
            string text = m.Groups[2].Value.Trim();
            // Level 1 gives 65 and level 6 gives 40, five points per level.
            int size = 40 + (6 - level) * 5;
            string result = $"<b><size={size}>{text}</size></b>\n";
            if (level <= 2) result = $"<u>{result}</u>";
            return result;
        }, RegexOptions.Multiline);

        // **加粗**
        markdown = Regex.Replace(markdown, @"\*\*(.+?)\*\*", "<b>$1</b>");

        // *斜体*
        markdown = Regex.Replace(markdown, @"\*(.+?)\*", "<i>$1</i>");

        // __下划线__
        markdown = Regex.Replace(markdown, @"__(.+?)__", "<u>$1</u>");

        // ~~删除线~~
        markdown = Regex.Replace(markdown, @"~~(.+?)~~", "<s>$1</s>");

        // [文本](链接)
        markdown = Regex.Replace(markdown, @"\[(.+?)\]\((.+?)\)", "<a href='$2'>$1</a>");

        // 强制清理列表缩进后的空白
        markdown = Regex.Replace(markdown, @"^\s*[-*]\s+(.+)$", m =>
        {
            string item = m.Groups[1].Value.Trim();
            return $"• {item}";
        }, RegexOptions.Multiline);

        // A numbered item loses its number and is bolded, so 1. Start becomes Start wrapped in
        // bold tags.
        markdown = Regex.Replace(markdown, @"^\s*\d+\.\s+(.+)$", m =>
        {
            string item = m.Groups[1].Value.Trim();
            return $"<b>{item}</b>";
        }, RegexOptions.Multiline);

        // Runs of line breaks become one; for level 3 to 6 headings this merges the appended break
        // with the line's own, while for levels 1 and 2 the closing underline tag sits between
        // them.
        markdown = Regex.Replace(markdown, @"(\r?\n){2,}", "\n");
        return markdown;
    }

    
    /// <summary>
    /// 安全把 Markdown 转成 UBB（忽略 HTML，不改变原结构）
    /// </summary>
    public static string ToUBB(string markdown, int textBaseSize)
    {
        // 清理尾部空格（保留一个换行）
        markdown = Regex.Replace(markdown, @"[ \t]+$", "");

        // 清理标题多余空格
        markdown = Regex.Replace(markdown, @"^(#{1,6})\s*(.+)$", m =>
        {
            int level = m.Groups[1].Value.Length;
            string text = m.Groups[2].Value.Trim();
            // Three points per level above the base: with base 40, level 1 gives 55 and level 3
            // gives 49.
            int size = textBaseSize + (6 - level) * 3;
            string result = $"[b][size={size}]{text}[/size][/b]\n";
            // Levels 1 and 2 put the heading's trailing line break inside the underline tag.
            if (level <= 2) result = $"[u]{result}[/u]";
            return result;
        }, RegexOptions.Multiline);

        // **加粗**
        markdown = Regex.Replace(markdown, @"\*\*(.+?)\*\*", "[b]$1[/b]");

        // *斜体*
        markdown = Regex.Replace(markdown, @"\*(.+?)\*", "[i]$1[/i]");

        // __下划线__
        markdown = Regex.Replace(markdown, @"__(.+?)__", "[u]$1[/u]");

        // ~~删除线~~
        markdown = Regex.Replace(markdown, @"~~(.+?)~~", "[s]$1[/s]");

        // [文本](链接)
        markdown = Regex.Replace(markdown, @"\[(.+?)\]\((.+?)\)", "[url=$2]$1[/url]");

        // 清理列表
        markdown = Regex.Replace(markdown, @"^\s*[-*]\s+(.+)$", m =>
        {
            string item = m.Groups[1].Value.Trim();
            return $"• {item}";
        }, RegexOptions.Multiline);

        markdown = Regex.Replace(markdown, @"^\s*\d+\.\s+(.+)$", m =>
        {
            string item = m.Groups[1].Value.Trim();
            return $"[b]{item}[/b]";
        }, RegexOptions.Multiline);

        // 清理空行
        markdown = Regex.Replace(markdown, @"(\r?\n){2,}", "\n");

        return markdown;
    }
}
