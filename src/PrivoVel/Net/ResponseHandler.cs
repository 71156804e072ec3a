using Newtonsoft.Json;

namespace PrivoVel.Net
{
    /// <summary>
    /// Reads the server's WebSocket replies ({cmd, code, msg}) and logs them; a failed reply is
    /// logged as an error.
    /// </summary>
    public static class ResponseHandler
    {
        public class SocketResponse
        {
            public int cmd;
            public int code;
            public string msg;
        }

        public static SocketResponse DeserializeResponse(string message)
        {
            return JsonConvert.DeserializeObject<SocketResponse>(message);
        }

        public static void ProcessResponseData(SocketResponse response)
        {
            if (response == null) return;
            if (response.code != 0)
            {
                Log2.Net.Error($"WebSocket cmd {response.cmd} failed: {response.code} {response.msg}", true);
                return;
            }
            Log2.Net.Info($"WebSocket cmd {response.cmd} ok", true);
        }
    }
}
