// Stand-in for the third-party WebSocket client library (WebSocketClient, CloseCode, WebSocketState), not the real library.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public enum WebSocketState
{
    Connecting,
    Open,
    Closing,
    Closed,
}

public enum CloseCode
{
    Normal = 1000,
    Abnormal = 1006,
}

/// <summary>
/// A thin client over System.Net.WebSockets.ClientWebSocket. Socket work runs on pool threads; every
/// event (and the end of Connect) is queued and raised on the engine frame loop, from
/// EngineLoop.Tickers or DispatchMessageQueue.
/// </summary>
public class WebSocketClient
{
    private readonly Uri uri;
    private readonly Dictionary<string, string> headers;
    private readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
    private System.Net.WebSockets.ClientWebSocket socket;
    private Task sending = Task.CompletedTask;

    public event Action OnOpen;
    public event Action<byte[]> OnMessage;
    public event Action<CloseCode> OnClose;
    public event Action<string> OnError;

    public WebSocketState State { get; private set; } = WebSocketState.Closed;

    public WebSocketClient(string url, Dictionary<string, string> headers)
    {
        uri = new Uri(url);
        this.headers = headers;
    }

    /// <summary>Completes on the frame loop once the socket is open or has failed (failures are
    /// reported through OnError and OnClose, not thrown).</summary>
    public Task Connect()
    {
        var done = new TaskCompletionSource();
        State = WebSocketState.Connecting;
        UnityEngine.EngineLoop.Tickers += Tick;
        socket = new System.Net.WebSockets.ClientWebSocket();
        if (headers != null)
        {
            foreach (var h in headers) socket.Options.SetRequestHeader(h.Key, h.Value);
        }
        socket.ConnectAsync(uri, CancellationToken.None).ContinueWith(t => queue.Enqueue(() =>
        {
            if (t.IsCompletedSuccessfully)
            {
                State = WebSocketState.Open;
                OnOpen?.Invoke();
                Task.Run(Receive);
            }
            else
            {
                Closed(CloseCode.Abnormal, t.Exception?.GetBaseException().Message ?? "connect canceled");
            }
            done.SetResult();
        }));
        return done.Task;
    }

    public Task Send(byte[] bytes)
    {
        lock (queue)
        {
            sending = sending.ContinueWith(_ => socket.SendAsync(bytes, System.Net.WebSockets.WebSocketMessageType.Text, true, CancellationToken.None)).Unwrap();
            return sending;
        }
    }

    public Task Close()
    {
        if (State != WebSocketState.Open) return Task.CompletedTask;
        State = WebSocketState.Closing;
        return socket.CloseOutputAsync(System.Net.WebSockets.WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
    }

    /// <summary>Raises the queued events; called once per frame by the engine loop and by callers.</summary>
    public void DispatchMessageQueue()
    {
        while (queue.TryDequeue(out var action)) action();
    }

    private void Tick(float deltaTime)
    {
        DispatchMessageQueue();
    }

    private async Task Receive()
    {
        var buffer = new byte[8192];
        try
        {
            while (true)
            {
                var message = new System.IO.MemoryStream();
                System.Net.WebSockets.WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    message.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);

                if (result.MessageType == System.Net.WebSockets.WebSocketMessageType.Close)
                {
                    var code = (CloseCode)(int)(result.CloseStatus ?? System.Net.WebSockets.WebSocketCloseStatus.NormalClosure);
                    queue.Enqueue(() => Closed(code, null));
                    return;
                }
                var bytes = message.ToArray();
                queue.Enqueue(() => OnMessage?.Invoke(bytes));
            }
        }
        catch (Exception e)
        {
            queue.Enqueue(() => Closed(CloseCode.Abnormal, e.Message));
        }
    }

    private void Closed(CloseCode code, string error)
    {
        State = WebSocketState.Closed;
        UnityEngine.EngineLoop.Tickers -= Tick;
        if (error != null) OnError?.Invoke(error);
        OnClose?.Invoke(code);
    }
}
