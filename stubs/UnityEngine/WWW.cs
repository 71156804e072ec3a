// Stand-in for the Unity engine's legacy UnityEngine.WWW download, over the UnityWebRequest stand-in (not the real engine).
using System;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW
    {
        readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        // Completes as soon as the download has ended, so callers that poll isDone in a loop
        // without yielding a frame still see it finish.
        public bool isDone
        {
            get
            {
                if (!request.isDone && request.task.IsCompleted) request.Finish();
                return request.isDone;
            }
        }

        // Empty when the download failed.
        public byte[] bytes => request.downloadHandler.data ?? Array.Empty<byte>();
        public string error => request.error;
    }
}
