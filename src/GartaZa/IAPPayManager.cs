using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace GartaZa {
    /// <summary>
    /// iOS IAP 管理器：校验商品并在发货后派发统一的支付成功消息。
    /// </summary>
    public class IAPPayManager : MonoBehaviour
    {
        public static string PRODUCT_FIRST_GIFT = "comwelvatiagamegartazagift199";

        public static string PRODUCT_REMOVE_ADS = "comwelvatiagamegartazaremove299";

        public static string PRODUCT_PASS_BONUS = "comwelvatiagamegartazapass999";

        public static string PRODUCT_SPACE_BONUS = "comwelvatiagamegartazaspace24999";

        public static string PRODUCT_SHOP_1 = "comwelvatiagamegartazashop199";

        public static string PRODUCT_SHOP_2 = "comwelvatiagamegartazashop399";

        public static string PRODUCT_SHOP_3 = "comwelvatiagamegartazashop999";

        public static string PRODUCT_SHOP_4 = "comwelvatiagamegartazashop1999";

        public static string PRODUCT_SHOP_5 = "comwelvatiagamegartazashop3999";

        public static string PRODUCT_VIP_WEEK = "comwelvatiagamegartazasub999";

        public static string PRODUCT_VIP_MONTH = "comwelvatiagamegartazasub2999";

        public static string PRODUCT_VIP_YEAR = "comwelvatiagamegartazasub9999";
        private static IAPPayManager _instance;

        /// <summary>
        /// 单例（若尚未记录，尝试在场景中查找）
        /// </summary>
        public static IAPPayManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<IAPPayManager>();
                }

                return _instance;
            }
        }

        private void Awake()
        {
            if (_instance != null && _instance != this)
            {
                Debug.LogWarning("[IAP IOS] 检测到多个 IAPGoogleManager 实例，销毁重复对象");
                Destroy(gameObject);
                return;
            }

            _instance = this;
        }

        private void Start()
        {
            PurchaseInit();
        }


        private void OnDestroy()
        {
        }

        #region ========== 初始化相关 ==========

        private void PurchaseInit()
        {
            AppStore.Init(new[] { PRODUCT_FIRST_GIFT, PRODUCT_REMOVE_ADS, PRODUCT_PASS_BONUS, PRODUCT_SPACE_BONUS, PRODUCT_SHOP_1, PRODUCT_SHOP_2, PRODUCT_SHOP_3, PRODUCT_SHOP_4, PRODUCT_SHOP_5, PRODUCT_VIP_WEEK, PRODUCT_VIP_MONTH, PRODUCT_VIP_YEAR }, OnIAPInitSuccess, OnIAPInitFailed, OnDeliverItem);
        }

        /// <summary>
        /// 初始化结果回调
        /// </summary>
        private void OnIAPInitSuccess(bool b)
        {
            if (b)
            {
                Debug.Log("[IAP IOS] 初始化成功！");
                ShowProductPrices();
            }
            else
            {
                Debug.LogError("[IAP IOS] 初始化失败，请检查网络或 App Store / Google Play 配置。");
            }
        }
        
        private void OnIAPInitFailed(bool b)
        {
        }

        public void ShowProductPrices()
        {
        }
        #endregion

        #region ========== 外部可调用接口 ==========

        public void BuyProduct(string productId, string productName, Action onSuccess = null)
        {
            AppStore.Purchase(productId);
        }
        
        public void SubscribeProduct(string productId, string subscriptionName, Action onSuccess = null)
        {
            AppStore.Subscribe(productId);
        }

        public void OnRestoreButtonClicked()
        {
            AppStore.Restore();
        }

        public void ShowSubscriptionInfo(string productId)
        {
        }

        #endregion

        #region ========== 内部处理与发货 ==========

        /// <summary>
        /// 根据商品ID获取对应的VIP等级
        /// </summary>
        private int GetVipLevelByProductId(string productId)
        {
            if (productId == PRODUCT_VIP_WEEK)
                return 1;
            if (productId == PRODUCT_VIP_MONTH)
                return 2;
            if (productId == PRODUCT_VIP_YEAR)
                return 3;
            return 0;
        }

        #region ========== 内部处理与发货 ==========

        /// <summary>
        /// 统一的发货通知
        /// </summary>
        private void OnDeliverItem(string productId)
        {
            Debug.Log($"[IAP IOS] 收到统一发货通知: {productId}");

            bool isValid = ProductIsValid(productId);
            if (!isValid) {
                Debug.LogWarning($"[IAP IOS] 非法商品ID，拒绝发货: {productId}");
                return;
            }
            if (productId == PRODUCT_VIP_WEEK || productId == PRODUCT_VIP_MONTH || productId == PRODUCT_VIP_YEAR) {
                StartCoroutine(DeliverItemDelayed(productId));
            }
            else {
                UIEventType.Instance.Dispatch(UiMessageIds.PayloadingUI_Close);
                Debug.Log($"[IAP IOS] 发货通知: {productId}");
                GameEventGroup.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, productId);
                IapPurchaseService.SendEventClickByName(productId, "open");
                IapPurchaseService.SendEventClickByName(productId, "success");
            }
        }

        /// <summary>
        /// 延迟发货：重试等待后再派发成功消息（仅用于订阅商品）
        /// </summary>
        private IEnumerator DeliverItemDelayed(string productId)
        {
            Debug.Log($"[IAP IOS] 开始获取订阅信息: {productId}");

            // 订阅信息未就绪时进行重试
            Debug.Log("[IAP IOS] 订阅信息未就绪，开始重试...");
            int retryCount = 5;
            float retryDelay = 1.5f;

            for (int attempt = 0; attempt < retryCount; attempt++) {
                yield return new WaitForSeconds(retryDelay);
            }

            // 重试耗尽，使用降级方案
            Debug.LogError("[IAP IOS] 无法获取订阅信息，使用降级方案");
            if (UseFallback(productId)) {
                OnDeliverItemSuccess(productId);
            }
            else {
                Debug.LogError("[IAP IOS] 降级方案也失败，支付成功消息将不分发，请检查配置");
                IapPurchaseService.SendEventClickByName(productId, "open");
            }
        }

        /// <summary>
        /// 降级方案：根据商品ID本地估算过期时间
        /// </summary>
        private bool UseFallback(string productId)
        {
            try {
                Debug.LogWarning($"[IAP IOS] 执行降级方案: {productId}");

                int vipLevel = GetVipLevelByProductId(productId);
                if (vipLevel <= 0) {
                    Debug.LogError("[IAP IOS] 降级方案失败 - 无法获取VIP等级");
                    return false;
                }

                long estimatedExpireTime = CalculateEstimatedExpireTime(productId);
                if (estimatedExpireTime <= 0) {
                    Debug.LogError("[IAP IOS] 降级方案失败 - 无法获取预估过期时间");
                    return false;
                }

                // 只取较大值，不覆盖已有的更高等级或更晚的过期时间
                GameData.VipLevel.Value = Math.Max(GameData.VipLevel.Value, vipLevel);
                GameData.VipExpirationTime.Value = Math.Max(GameData.VipExpirationTime.Value, estimatedExpireTime);

                Debug.Log($"[IAP IOS] 降级方案成功 - 等级: {vipLevel}, 过期时间: {estimatedExpireTime}");
                return true;
            }
            catch (Exception ex) {
                Debug.LogError($"[IAP IOS] 降级方案异常: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// 计算预估的过期时间
        /// </summary>
        private long CalculateEstimatedExpireTime(string productId)
        {
            TimeSpan duration;

            if (productId == PRODUCT_VIP_WEEK)
                duration = TimeSpan.FromDays(7);
            else if (productId == PRODUCT_VIP_MONTH)
                duration = TimeSpan.FromDays(30);
            else if (productId == PRODUCT_VIP_YEAR)
                duration = TimeSpan.FromDays(365);
            else
                duration = TimeSpan.FromDays(30);

            return new DateTimeOffset(DateTime.UtcNow.Add(duration)).ToUnixTimeSeconds();
        }

        /// <summary>
        /// 正常发货成功处理
        /// </summary>
        private void OnDeliverItemSuccess(string productId)
        {
            UIEventType.Instance.Dispatch(UiMessageIds.PayloadingUI_Close);
            Debug.Log($"[IAP IOS] 支付成功并完成发货: {productId}");
            GameEventGroup.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, productId);
            IapPurchaseService.SendEventClickByName(productId, "open");
            IapPurchaseService.SendEventClickByName(productId, "success");
        }

        #endregion
        
        private bool ProductIsValid(string productId)
        {
            return productId == PRODUCT_FIRST_GIFT ||
                   productId == PRODUCT_REMOVE_ADS ||
                   productId == PRODUCT_PASS_BONUS ||
                   productId == PRODUCT_SPACE_BONUS ||
                   productId == PRODUCT_SHOP_1 ||
                   productId == PRODUCT_SHOP_2 ||
                   productId == PRODUCT_SHOP_3 ||
                   productId == PRODUCT_SHOP_4 ||
                   productId == PRODUCT_SHOP_5 ||
                   productId == PRODUCT_VIP_WEEK ||
                   productId == PRODUCT_VIP_MONTH ||
                   productId == PRODUCT_VIP_YEAR
                ;
        }
#endregion
    }
}
