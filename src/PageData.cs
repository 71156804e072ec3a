/*
 * Holds one page's URL, raw text, markdown and rich-text lists, load state and completion
 * callback, as PageCache stores it.
 */
using System;
using System.Collections.Generic;

public class PageData
{
    public int BaseSize;
    public List<string> MarkdownTextList;
    public Action<bool, List<string>> OnComplete;
    public List<string> RichTextList;
    public LoadState State;
    public string Text;
    public string Url;
}
