/*
 * Downloads markdown pages by key, splits each into heading-led sections and converts them to UBB
 * rich text, then hands the list to callers or adds text children under a UI component. LoadText
 * stores a PageData in PageCache and starts StartLoad; GetText and ShowAsRichText only read that
 * cache, so LoadText must come first for the key. Requests made while a page is Downloading queue
 * on OnComplete, and a page in Exception queues them and downloads again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PrivoVel.Common.Base;
using UnityEngine;
using UnityEngine.Networking;

namespace PrivoVel.MarkdownKit
{
    public class MarkdownKit : SingletonMonoBehaviour<MarkdownKit>
    {
        public void LoadText(string key,string url,int textSize = 40)
        {
            var data = new PageData()
            {
                Url = url,
                BaseSize = textSize
            };
            // TryAdd fails for a key already in PageCache; the earlier entry and its download stay
            // as they are, and the new url and size are dropped.
            if(!PageCache.TryAdd(key,data))
            {
                Log2.MarkdownKit.Warning($"{key} 已加载，请勿重复加载！！！", true);
                return;
            }
            // StartCoroutine runs StartLoad up to its first yield at once, so the page is already
            // Downloading when this returns.
            StartCoroutine(StartLoad(data));
        }

        public void GetText(string key, Action<bool, List<string>> onComplete, int textSize = 40)
        {
            if (!PageCache.TryGetValue(key, out var data))
            {
                Log2.MarkdownKit.Warning($"{key} 未初始化，请加载后重试", true);
                return;
            }
            // Resizing first means a Complete page hands back sections at the requested size;
            // during a download only BaseSize changes, and StartLoad converts with it later.
            SetSize(data,textSize);
            switch (data.State)
            {
                case LoadState.Complete:
                    onComplete?.Invoke(true, data.RichTextList);
                    break;
                case LoadState.Downloading:
                    data.OnComplete += onComplete;
                    break;
                // A failed page queues the callback and downloads again from the stored Url.
                case LoadState.Exception:
                    data.OnComplete += onComplete;
                    StartCoroutine(StartLoad(data));
                    break;
            }
        }

        /// <summary>
        /// Every callback queued during this load fires exactly once; the list is cleared before they
        /// fire so a later retry does not repeat them.
        /// </summary>
        IEnumerator StartLoad(PageData data)
        {
            data.State = LoadState.Downloading;
            var request = new UnityWebRequest(data.Url)
            {
                downloadHandler = new DownloadHandlerBuffer()
            };
            request.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return request.SendWebRequest();
            var onComplete = data.OnComplete;
            data.OnComplete = null;

            // State is updated before callbacks run because the handlers queued by ShowAsRichText
            // report data.State.
            if (request.result != UnityWebRequest.Result.Success)
            {
                data.State = LoadState.Exception;
                onComplete?.Invoke(false, null);
                Log2.MarkdownKit.Error($"失败 {request.result} {request.error}", true);
            }
            else
            {
                string response = request.downloadHandler.text;
                data.Text = response;
                // MarkdownTextList must be set before UpdateMarkdownInfo, which returns early
                // while it is null.
                data.MarkdownTextList = GetMarkdownByTitle(response);
                UpdateMarkdownInfo(data);
                data.State = LoadState.Complete;
                onComplete?.Invoke(true, data.RichTextList);
            }
        }
        
        /// <summary>
        /// Splits the text into sections that each start at a line beginning with '#', keeping
        /// lines before the first such line as their own section. For the lines intro, # A, x, # B
        /// the result is [intro], [# A, x] and [# B]; empty text gives an empty list.
        /// </summary>
        List<string> GetMarkdownByTitle(string markdown)
        {
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();
            using (StringReader reader = new StringReader(markdown))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The length check stops a heading on the first line from producing an empty
                    // leading section.
                    if (line.StartsWith("#") && sb.Length > 0)
                    {
                        list.Add(sb.ToString());
                        sb.Clear();
                    }
                    sb.AppendLine(line);
                }

                if (sb.Length > 0)
                {
                    list.Add(sb.ToString());
                }
            }

            return list;
        }

        void SetSize(PageData data, int textSize)
        {
            // Zero or negative sizes, such as ShowAsRichText's default of -1, keep the current
            // size, and an unchanged size skips reconversion.
            if (textSize > 0 && data.BaseSize != textSize)
            {
                data.BaseSize = textSize;
                UpdateMarkdownInfo(data);
            }
        }

        void UpdateMarkdownInfo(PageData data)
        {
            if (data.MarkdownTextList == null)
            {
                return;
            }
            // A fresh list replaces RichTextList, so a list already handed to a callback is not
            // altered by a later resize.
            var list = new List<string>();
            foreach (var markdownText in data.MarkdownTextList)
            {
                var richText = RichTextConverter.ToUBB(markdownText, data.BaseSize);
                list.Add(richText);
            }
            data.RichTextList = list;
        }

        /// <summary>
        /// Besides rendering, callback reports progress: (false, None) for an unknown key, (true,
        /// state) at once for a known page, then (success, state) again when a pending download
        /// ends.
        /// </summary>
        public void ShowAsRichText(UiComponent parent, string key, Color color, Action<bool, LoadState> callback, int textSize = -1)
        {
            if (parent == null || parent.isDisposed)
            {
                Log2.MarkdownKit.Warning($"parent 是无效的", true);
                return;
            }

            if (!PageCache.TryGetValue(key, out var data))
            {
                Log2.MarkdownKit.Error($"未加载 {key}的数据", true);
                callback?.Invoke(false,LoadState.None);
                return;
            }

            void Show(List<string> richTextList)
            {
                // Checked again because a queued Show can run after the parent was disposed during
                // the download.
                if (parent == null || parent.isDisposed)
                {
                    Log2.MarkdownKit.Warning($"parent 是无效的", true);
                    return;
                }
                SetSize(data,textSize);
                // The passed list is replaced by data.RichTextList after SetSize, so the rendered
                // text follows textSize rather than the size used when the download finished.
                richTextList = data.RichTextList;
                foreach (var richText in richTextList)
                {
                    var text = new RichTextBase();
                    text.UBBEnabled = true;
                    // Width follows the parent; height starts at zero and is left to autoSize on
                    // the height axis.
                    text.SetSize(parent.size.x,0);
                    text.color = color;
                    text.textFormat.size = data.BaseSize;
                    text.autoSize = SizeAxis.Height;
                    text.AddRelation(AudioSettings.root,Dimension.Width);
                    text.text = richText;
                    parent.AddChild(text);
                }
            }

            switch (data.State)
            {
                case LoadState.Downloading:
                    callback?.Invoke(true, data.State);
                    data.OnComplete += (isSucceed, richTextList) =>
                    {
                        callback?.Invoke(isSucceed, data.State);
                        if (isSucceed)
                        {
                            Show(richTextList);
                        }
                    };
                    break;
                case LoadState.Complete:
                    callback?.Invoke(true, data.State);
                    Show(data.RichTextList);
                    break;
                case LoadState.Exception:
                    callback?.Invoke(true, data.State);
                    data.OnComplete += (isSucceed, richTextList) =>
                    {
                        callback?.Invoke(isSucceed, data.State);
                        if (isSucceed)
                        {
                            Show(richTextList);
                        }
                    };
                    StartCoroutine(StartLoad(data));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
