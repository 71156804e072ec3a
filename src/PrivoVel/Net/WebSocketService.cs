/*
 * Keeps one WebSocket connection to a server URL alive as a singleton component and turns the
 * client's callbacks into public events. Init stores the URL, wires its own handlers to those
 * events and connects; once Connected fires, RespondBind sets initialized, which lets Update watch
 * the network. Update closes an open socket after more than five seconds without network, and
 * starts OnReconnect when the network is back but the socket is null or closed. Outgoing data goes
 * out as UTF-8 JSON, and incoming text goes to ResponseHandler.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PrivoVel.Common.Base;
using UnityEngine;

namespace PrivoVel.Net
{
    public class WebSocketService : SingletonMonoBehaviour<WebSocketService>
    {
        private       bool          bindToken;   //是否绑定token
        private const float         DisconnectTimeout = 5f;    //断网超时(秒)
        private       string        url;   //连接 ip
        /// <summary>
        /// Replaced by a new client on each Connect and set to null by Disconnect; Update and
        /// SendMessage treat null as no connection.
        /// </summary>
        private       WebSocketClient mWebSocket;
        public        event Action  Connected;    // connect
        public        event Action<string> MessageReceived; // receive
        public        event Action<CloseCode> Disconnected; // close
        public        event Action<string> ErrorOccurred; // error
        
        #region initialization

        /// <summary>
        /// 初始化地址
        /// </summary>
        /// <param name="url"></param>
        public async void Init(string url)
        {
            OnLogout();
            
            NetChecker.Instance.SetUsePingCheck(true);
            Log2.Net.Info($"Initializing WebSocket service. Url: {url}", true);
            this.url = url;
            
            //add event
            Connected += RespondBind;
            // With these subscriptions every open runs RespondBind and every text message reaches
            // ResponseHandler.
            MessageReceived += ProcessServerMessage;
            ErrorOccurred += Error;
            Disconnected += OnClosed;
            
            // If this connect throws while no retry loop is running, Connect starts OnReconnect
            // itself instead of letting the failure reach the caller.
            await Connect();
        }

        private void OnLogout()
        {
        }

        #endregion
       
        #region communication

        /// <summary>
        /// Process incoming messages
        /// </summary>
        private void ProcessServerMessage(string message)
        {
            var responseData = ResponseHandler.DeserializeResponse(message);
            
            ResponseHandler.ProcessResponseData(responseData); //process responseData
        }
        private void Error(string error)
        {
            
        }

        private void OnClosed(CloseCode closeCode)
        {
            
        }

        /// <summary>
        /// binding token
        /// </summary>
        /// <param name="token"></param>
        public void BindToken(string token)
        {
            // The flag is set even when SendMessage drops the message because the socket isn't
            // open, so RespondBind sends a token again on the next successful open, reading it
            // from TokenManager.
            SendMessage(new SocketMessage
            {
                cmd   = 4097,
                token = token
            });
            
            bindToken = true;
        }
        
        /// <summary>
        /// Send to server
        /// </summary>
        /// <param name="data"></param>
        private void SendMessage(object data)
        {
            // Messages are dropped with a warning, not queued, when there is no client or it isn't
            // open, and that includes while it is still Connecting.
            if (mWebSocket == null)
            {
                Log2.Net.Warning("webSocket is null", true);
                return;
            }
            
            if (mWebSocket.State != WebSocketState.Open)
            {
                Log2.Net.Warning("webSocket.State != Open", true);
                return;
            }
            
            // OnSocketMessage decodes incoming bytes with the same UTF-8 encoding.
            var message = JsonConvert.SerializeObject(data);
            var bytes   = Encoding.UTF8.GetBytes(message);
            mWebSocket.Send(bytes);
        }

        /// <summary>
        /// Send heartbeat
        /// </summary>
        public void SendHeartbeat()
        {
            SendMessage(new SocketMessage
            {
                cmd = 4098
            });
        }

        #endregion

        #region connect
        
        private async Task Connect()
        {
            // A client that is Connecting or Open is kept, so an OnReconnect attempt that lands
            // here returns without error and is logged as a success.
            if (mWebSocket != null && (mWebSocket.State == WebSocketState.Connecting || mWebSocket.State == WebSocketState.Open))
            {
                Log2.Net.Warning("WebSocket is already connected or connecting.", true);
                return;
            }
            
            mWebSocket = new WebSocketClient(url, null);
            mWebSocket.OnOpen += OnSocketOpen; //连接成功时调用
            mWebSocket.OnMessage += OnSocketMessage; //收到消息时调用
            mWebSocket.OnClose += OnSocketClose; //关闭连接时调用
            mWebSocket.OnError += OnSocketError; //发生异常时调用
            
            try
            {
                await mWebSocket.Connect();
            }
            catch (Exception e)
            {
                Log2.Net.Error($"WebSocket connection failed: {e.Message}", true);
                // Only failures thrown by the connect call lead to a retry. Inside a running retry
                // loop they are passed on to the loop's own catch.
                if (reconnectLoops > 0) throw;
                OnReconnect();
            }
        }

        private void OnSocketOpen()
        {
            Log2.Net.Info("WebSocket connected.", true);
            Connected?.Invoke();
        }

        private void OnSocketMessage(byte[] bytes)
        {
            string message = Encoding.UTF8.GetString(bytes);
            Log2.Net.Info("Message received: " + message, true);
            MessageReceived?.Invoke(message);
        }

        private void OnSocketClose(CloseCode closeCode)
        {
            Log2.Net.Info($"WebSocket disconnected with code: {closeCode}", true);
            Disconnected?.Invoke(closeCode);
        }

        private void OnSocketError(string error)
        {
            Log2.Net.Error("WebSocket error: " + error, true);
            ErrorOccurred?.Invoke(error);
        }

        /// <summary>
        /// 主动
        /// </summary>
        public async Task Disconnect()
        {
            // The field is cleared before Close is awaited, so SendMessage stops sending at once,
            // Update sees null, and a second Disconnect during the close does nothing.
            if (mWebSocket != null)
            {
                var ws = mWebSocket;
                mWebSocket = null;  
                await ws.Close();   
            }
        }
        
        /// <summary>
        /// respond to connected success
        /// </summary>
        private void RespondBind()
        {
            initialized = true;
            
            if (bindToken) BindToken(TokenManager.Instance.Token); //again binding token
        }
        
        /// <summary>
        /// 5秒无网主动断开
        /// </summary>
        private float unconnectedDuration;

        /// <summary>
        /// Counts running OnReconnect loops; while it is above zero, Connect rethrows its failures
        /// so the loop's catch counts them as failed attempts. It goes up before a loop's first
        /// attempt and down on both of its exits.
        /// </summary>
        private int reconnectLoops;
        
        /// <summary>
        /// 网络恢复 重连
        /// </summary>
        private async void OnReconnect()
        {
            // With five attempts and a 2000 ms wait after each failure, a server that never
            // answers is given up on after five failed Connect calls and about ten seconds of
            // waiting.
            const int MaxReconnectAttempts = 5; // 最大重连次数
            int reconnectAttempt           = 0;
            reconnectLoops++;

            while (reconnectAttempt < MaxReconnectAttempts)
            {
                reconnectAttempt++;
                Log2.Net.Info($"Attempting to reconnect... (Attempt {reconnectAttempt}/{MaxReconnectAttempts})", true);

                try
                {
                    await Connect();
                    Log2.Net.Info("Reconnected successfully.", true);
                    reconnectLoops--;
                    return;
                }
                catch (Exception ex)
                {
                    Log2.Net.Error($"Reconnection attempt {reconnectAttempt} failed: {ex.Message}", true);
                    await Task.Delay(2000);
                }
            }

            reconnectLoops--;
            Log2.Net.Error("Max reconnection attempts reached. Connection failed.", true);
        }

        #endregion

        #region 心跳、退出

        void Update()
        {
            // This runs before the initialized check, so queued messages are dispatched even
            // before the first successful open.
            if (mWebSocket != null)
            {
                mWebSocket.DispatchMessageQueue();
            }
            
            if (initialized)
            {
                if (NetChecker.Instance.GetConnectionStatus() == ConnectionStatus.Connected) //网络正常
                {
                    // Any frame with network resets the timer, so the five seconds must be
                    // continuous: at 60 frames per second that is just over 300 frames in a row
                    // without network.
                    unconnectedDuration = 0;            
                    
                    // Closed covers a socket that ended on its own, and null is what Disconnect
                    // leaves after the offline timeout.
                    if (mWebSocket == null || mWebSocket.State == WebSocketState.Closed) //包括用户态断开或意外断开
                    {   
                        Log2.Net.Warning("网络恢复 重连", true);
                        OnReconnect();
                    }
                }
                else
                {
                    unconnectedDuration += Time.deltaTime;

                    // The timer keeps growing while offline, but only an Open socket is closed,
                    // and the field is null afterwards, so Disconnect runs once per outage.
                    if (unconnectedDuration > DisconnectTimeout)
                    {
                        if (mWebSocket != null && mWebSocket.State == WebSocketState.Open) 
                        {
                            Log2.Net.Warning("断网 主动结束连接", true);
                            // Not awaited, but Disconnect clears the field before its first await,
                            // so the next frame already sees null.
                            Disconnect();   
                        }
                    }
                }
            }
        }

        async void OnApplicationQuit()
        {
            await Disconnect();
        }

        #endregion
    }
}
