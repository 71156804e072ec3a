/*
 * Adds a network section to the in-game GM tool. Init registers a separator, labels for connection
 * status, the logged-in uid, token expiry and token records, and two buttons that move
 * TokenManager.ExpiresAt earlier to test refresh and expiry. Label text is passed as lambdas, so
 * it is rebuilt whenever the tool calls them.
 */
using PrivoVel.Common;
using PrivoVel.Common.Base;
using PrivoVel.Net;

namespace PrivoVel.NetKit
{
    public class NetGmTool : Common.Base.SingletonMonoBehaviour<NetGmTool>
    {
        /// <summary>
        /// 初始化gmtool
        /// </summary>
        public void Init()
        {
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Separator, () => "网络模块", null, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Label, () => $"当前网络状态：{NetChecker.Instance.GetConnectionStatus()}", null, "", ""));
            // The uid is cast to object so both ternary branches share a type; it shows "null"
            // before login.
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Label, () => $"loginModel uid：{(LoginKit.Instance.CurrentLoginResult==null?"null":(object)LoginKit.Instance.CurrentLoginResult.Uid)}", null, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Label, () => $"Token过期时间：{TimeHelper.ConvertToLocalTime(TokenManager.Instance.ExpiresAt)}", null, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Label, () =>
            {
                string str_token = "";
                // One line per recorded token, and an empty string when there are none.
                foreach (var token in PrivoVel.Net.TokenManager.Instance.GetTokenRecord())
                {
                    str_token += "Token: " + token + " \n";
                }

                return str_token;
            }, null, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Button, () => "Token刷新测试", (s) => { VerifyTokenExpiryImminent(); }, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Button, () => "Token过期测试", (s) => { VerifyTokenExpirationBehavior(); }, "", ""));
        }

        public void VerifyTokenExpiryImminent()
        {
            // The two buttons subtract 85400 and 86400 from ExpiresAt, 1000 apart, so this one
            // leaves the expiry the later of the two.
            TokenManager.Instance.ExpiresAt -= 85400;
        }

        public void VerifyTokenExpirationBehavior()
        {
            TokenManager.Instance.ExpiresAt -= 86400;
        }
    }
}
