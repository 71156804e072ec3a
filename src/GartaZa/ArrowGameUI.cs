/*
 * Runs one level of an arrow-clearing board game inside a pannable, zoomable container. It loads
 * the current level, lays out grid points, builds each arrow as a chain of small line tiles plus a
 * head icon, and records every cell an arrow covers in the placedPoints grid. A tap checks the
 * straight line ahead of the arrow's head in that grid. If the line is clear, the arrow's cells
 * are freed and a coroutine slides its whole body along its track until it leaves the board; if
 * not, the tap costs a heart once per arrow and plays a bump-and-return motion. arrowTotalCount
 * and liveHeartCount decide win or loss, which PassLevel reports by dispatching a result UI.
 * OnShow must run LoadCurLevel, Init_MoveContainer and MarkLevelPoints before
 * InitializePlacedPoints, because drawing marks cells into the array those steps prepare;
 * reset_game repeats that sequence and OnHide tears it down.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace GartaZa
{
    public class ArrowGameUI : UIBase
    {
        private ArrowGameBridge m_ctrl;
        private ArrowGamePanel mainUI;
        /// <summary>
        /// The panel inside view_container_parent that holds grid points, arrow tiles, heads and
        /// the hint finger, so panning, zooming and every board child go through it; it is assigned
        /// in OnShow before the board is drawn.
        /// </summary>
        private UiComponent MoveContainer;

        /// <summary>
        /// Passes the bridge to the base class and keeps its own typed reference; the UI name is
        /// taken from the class name.
        /// </summary>
        public ArrowGameUI(ArrowGameBridge ctrl) : base(ctrl)
        {
            uiName = nameof(ArrowGameUI);
            this.m_ctrl = ctrl;
        }

        #region 点位拖拽数据
        /// <summary>
        /// All four boundaries are in container-local coordinates, taken from the first grid point
        /// and the grid size; IsOutOfBoundary widens them by extraMoveDistance before comparing.
        /// </summary>
        private float boundary_xMin;             // 有效拖拽区左边界（最左端点x）
        private float boundary_xMax;             // 有效拖拽区右边界（最右端点x）
        private float boundary_yMin;             // 有效拖拽区上边界（最上端点y）
        private float boundary_yMax;             // 有效拖拽区下边界（最下端点y）
        /// <summary>
        /// Decremented by both the fly-out coroutine and RemoveArrowTail; reaching zero or below
        /// triggers PassLevel(true).
        /// </summary>
        private int arrowTotalCount;            // 初始剩余箭头总数（用于检测通关）

        // 添加字典记录每个arrow占用的点位信息
        private Dictionary<ArrowData, List<(int row, int col)>> arrowOccupiedPoints = new Dictionary<ArrowData, List<(int row, int col)>>();
        /// <summary>
        /// Starts at 3, matching the heart icons xin_1 to xin_3 in HeartsPanel; each loss hides the
        /// icon numbered one above the new count.
        /// </summary>
        private int liveHeartCount = 3; // 剩余生命值
        /// <summary>
        /// Lets a blocked arrow cost a heart only the first time it is tapped while blocked; later
        /// taps on the same arrow still bump but are free. Cleared on show and on a full reset, but
        /// not on a heart refill.
        /// </summary>
        private HashSet<ArrowData> countedBlockedArrows = new HashSet<ArrowData>(); // 已统计的阻挡箭头
        #endregion

        #region 游戏核心数据
        private LevelData currentLevel;          // 当前关卡数据
        // 棋盘中心坐标
        private Vector2 containerCenter;
        // 标记是否正在拖拽容器
        private bool isDragging = false;
        // 标记是否已添加输入监听
        private bool hasAddInputListener = false;
        // enabledCount大于0时禁用箭头点击
        private int enabledCount = 0;
        /// <summary>
        /// Indexed [row, col]; true means some arrow's path covers that cell. MarkLevelPoints
        /// allocates it, MarkArrowOccupation sets cells, DestroyArrowOccupation clears them, and
        /// CheckArrowBlocked and CheckLineRemainLength read it.
        /// </summary>
        private bool[,] placedPoints;            // 记录已放置点位的状态

        // 存储所有箭头移动协程，便于后续停止
        private List<Coroutine> allArrowMoveCoros = new List<Coroutine>();
        /// <summary>
        /// Static, so the level set loaded by InitAllLevelData is shared by every instance and
        /// survives hiding the panel.
        /// </summary>
        private static LevelSet allLevelData;
        #endregion

        #region 箭头主动点击
        [SerializeField]
        private float _moveSpeed = 1500f;
        /// <summary>
        /// Removal mode: toggled by prop 1, consumed by the next arrow tap, which deletes that
        /// arrow outright instead of moving it; RemoveArrowTail sets it back to false.
        /// </summary>
        private bool toolUse = false;
        /// <summary>
        /// The arrow the hint finger currently points at; tapping or removing that arrow hides the
        /// hint.
        /// </summary>
        private ArrowData m_curSelectArrowData;
        private FingerHint _FireworkView;
        // 提示动画相关配置
        private readonly Vector2 tipOffset = new Vector2(-20, -20); // 箭头指向点的偏移量
        #endregion

        #region  箭头主题配置
        /// <summary>
        /// Grid point views are kept so theme changes can recolor them and ClearPhysicalPoints can
        /// dispose them.
        /// </summary>
        readonly List<ArrowPoint> m_gridPointViewList = new List<ArrowPoint>();
        /// <summary>
        /// Palette for the colorful theme (ArrowTheme 2); GetArrowColor picks one of these eight
        /// entries at random per arrow.
        /// </summary>
        private readonly Color[] arrowColors = new Color[]
        {
            new Color(1f, 0.3f, 0.3f),   // 鲜艳红
            new Color(1f, 0.6f, 0.2f),   // 鲜艳橙
            new Color(1f, 0.9f, 0.2f),   // 鲜艳黄
            new Color(0.3f, 0.8f, 0.4f), // 鲜艳绿
            new Color(0.2f, 0.8f, 0.9f), // 鲜艳青
            new Color(0.3f, 0.5f, 1f),   // 鲜艳蓝
            new Color(0.7f, 0.4f, 1f),   // 鲜艳紫
            new Color(1f, 0.5f, 0.8f)    // 鲜艳粉
        };
        /// <summary>
        /// Last applied ArrowTheme value. It starts at -1, so the first switch into theme 2 forces
        /// fresh random colors; ThemeChange compares against it and then overwrites it.
        /// </summary>
        private int ArrowtingleColorIndex = -1;
        /// <summary>
        /// Hex colors for grid points in day and night mode, parsed by ApplyDayNightUI each time
        /// the theme is applied.
        /// </summary>
        private string m_curDayH5Color = "#d4e3f2";
        private string m_curNightH5Color = "#2c3a62";
        #endregion

        #region 放大缩小容器
        private readonly float minScale = 0.5f;    // 最小缩放（对应滑块0%）
        private readonly float maxScale = 1.5f;    // 最大缩放（对应滑块100%）
        /// <summary>
        /// Because this is negative, subtracting it in DragViewPort widens the allowed range: the
        /// container may travel 300 units beyond the screen edge and beyond its own scaled size.
        /// </summary>
        private readonly float panThreshold = -300f;  // 容器平移距离
        /// <summary>
        /// Zoom slider from com_bottom, assigned in Test_Container; pinch zoom writes its value and
        /// its change event drives OnSlide.
        /// </summary>
        private SlideBar m_gesture;
        /// <summary>
        /// Finger distance from the previous pinch frame; only each frame's change, not the total
        /// since the pinch began, feeds the scale.
        /// </summary>
        private float lastScaleDistance;
        private bool isScaling = false;
        private Vector2 lastTouchPosition;
        #endregion

        #region 棋盘动效配置
        /// <summary>
        /// Distance past the outermost grid point that a flying arrow must travel before it is
        /// removed.
        /// </summary>
        private readonly float extraMoveDistance = 200f;
        /// <summary>
        /// Speed of the blocked bump motion in BlockedShakeTween, independent of the fly-out speed
        /// _moveSpeed.
        /// </summary>
        private readonly float targetMoveSpeed = 1200;   // 箭头目标速度，确保达到此速度
        #endregion

        // 订阅事件
        protected override void RegisterListeners()
        {
            // Every AddListener here has a matching RemoveListener in UnregisterListeners for the
            // same method; both currency messages route to RefreshMoney.
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.reset_game, reset_game);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update102, RefreshMoney);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, RefreshMoney);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.ThemeChange, ThemeChange);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UpdateSpeed, Update_MovSpeed);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UseProps, set_user_props);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.StopArrowTouch, StopArrowTouch);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.refreshGift, OnGift);
        }

        protected override void ConfigureUI(UIConfig cfg)
        {
            cfg.packageName = "Arrow_game";
            cfg.assetName = "com_arrow_game";
            cfg.layerType = UILayer.Bottom;
            cfg.isNeedOpenAnim = false;
            cfg.isNeedCloseAnim = false;
            cfg.isNeedUIMask = false;
            cfg.isTickUpdate = true;
        }

        /// <summary>
        /// Teardown order matters: coroutines stop first so no move step touches disposed views,
        /// and ClearPhysicalPoints runs before currentLevel is nulled because it walks
        /// currentLevel.arrows to dispose their views.
        /// </summary>
        protected override void OnHide()
        {
            // 停止所有协程
            foreach (var coro in allArrowMoveCoros)
            {
                if (coro != null) CoroutineHost.StopCoroutine(coro);
            }
            allArrowMoveCoros.Clear();

            // 停止所有箭头移动
            if (currentLevel != null)
            {
                foreach (var arrow in currentLevel.arrows)
                {
                    arrow.isMoving = false;
                }
            }
            ClearPhysicalPoints();
            HideArrowTips();
            currentLevel = null;
            placedPoints = null;
            arrowOccupiedPoints.Clear(); // 清空箭头占点记录
        }
        #region 界面初始化

        protected override void BindView()
        {
            mainUI = this.baseUI as ArrowGamePanel;
        }

        // 转换坐标系
        private Vector2 ConvertToFairyGUIPosition(Vector2 screenPos)
        {
            // Unity touch positions have their origin at the bottom-left of the screen, while the
            // container works with y growing downward, so only y is flipped: on a 2400-pixel-high
            // screen a touch at y=400 becomes y=2000.
            float x = screenPos.x;
            float y = Screen.height - screenPos.y;
            return new Vector2(x, y);
        }

        /// <summary>
        /// Event entry for StopArrowTouch messages: only a boxed false suspends input, while null
        /// or true resumes it. Suspensions are counted, so each false needs a later resume.
        /// </summary>
        private void StopArrowTouch(object isShow = null)
        {
            if (isShow != null && !(bool)isShow)
            {
                StopArrowTouch();
            }
            else
            {
                StartArrowTouch();
            }
        }
        private void StopArrowTouch()
        {
            // Calls nest: only the first suspension turns off container touch and cancels any drag
            // or pinch in progress, so a pinch after resuming re-records its starting distance.
            enabledCount++;
            if (enabledCount == 1)
            {
                if (MoveContainer != null)
                {
                    MoveContainer.touchable = false;
                }
                isDragging = false;
                isScaling = false;
                lastTouchPosition = Vector2.zero;
            }
        }
        private void StartArrowTouch(object isShow = null)
        {
            // Floored at zero so extra resumes cannot bank credit; touch returns only once every
            // suspension has been matched.
            enabledCount = Mathf.Max(0, enabledCount - 1);
            if (enabledCount == 0 && MoveContainer != null)
            {
                MoveContainer.touchable = true;
            }
        }
        public override void OnUpdate()
        {
            // Ignores input while suspended, and until Test_Container has finished building the
            // board and set hasAddInputListener.
            if (enabledCount > 0) return;
            if (!hasAddInputListener) return; // 确保在棋盘初始化之后处理移动逻辑

            // 处理双指缩放
            if (InputHelper.Instance.TouchCount == 2)
            {
                // A pinch cancels any single-finger drag so the two gestures never apply together.
                isDragging = false;
                Touch touch0 = InputHelper.Instance.GetTouch(0);
                Touch touch1 = InputHelper.Instance.GetTouch(1);

                // 计算双指距离（像素单位）
                float currentDist = Vector2.Distance(touch0.position, touch1.position);

                // 首次识别双指时记录初始距离
                if (!isScaling)
                {
                    lastScaleDistance = currentDist;
                    isScaling = true;
                    return;
                }

                // 计算距离变化量（差值）
                float distDelta = currentDist - lastScaleDistance;
                // 将差值转换为缩放系数
                float newScale = MoveContainer.scaleX;
                newScale += distDelta * 0.001f;
                // 限制在允许的缩放范围内
                newScale = Mathf.Clamp(newScale, minScale, maxScale);

                // 更新移动容器的缩放
                MoveContainer.scaleX = newScale;
                MoveContainer.scaleY = newScale;

                // 更新滑块UI（与缩放值联动）
                m_gesture.value = SacleToSlider(newScale);
                // 更新上一次距离
                lastScaleDistance = currentDist;
                return;
            }

            // 处理点击和移动
            if (InputHelper.Instance.TouchCount == 1)
            {
                // 获取触摸点位置
                Touch touch = InputHelper.Instance.GetTouch(0);
                // A drag starts only when the finger lands inside view_container_parent; moves
                // then apply the frame-to-frame delta, so the board follows the finger without
                // jumping to it.
                Vector2 screenTouchPosition = touch.position;
                Vector2 currentTouchPos = ConvertToFairyGUIPosition(screenTouchPosition);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // 检查触摸是否在有效区域内
                        if (IsTouchableInValidArea(currentTouchPos))
                        {
                            lastTouchPosition = currentTouchPos;
                            isDragging = true;
                            isScaling = false;
                        }
                        break;
                    case TouchPhase.Moved:

                        if (isDragging)
                        {
                            Vector2 currentPosition = currentTouchPos;
                            Vector2 deltaPosition = currentPosition - lastTouchPosition;

                            DragViewPort(deltaPosition);
                            lastTouchPosition = currentPosition;

                        }
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        // 结束拖拽
                        isDragging = false;
                        break;
                }
            }
            else
            {
                // 无触摸时重置状态
                isScaling = false;
                // Reached with zero fingers or three or more (two returned above); both gestures
                // reset, so a new pinch re-records its starting distance.
                isDragging = false;

            }
        }


        protected override void OnShow(object data)
        {
            // Screen.height minus safeArea.yMax is the top inset in pixels; when there is one, the
            // top widgets move down by it less 25 or 15, e.g. an 88-pixel inset moves panel by 63
            // and com_money by 73.
            if (Screen.height - Screen.safeArea.yMax != 0)
            {
                mainUI.panel.y += Screen.height - Screen.safeArea.yMax - 25;
                mainUI.com_money.y += Screen.height - Screen.safeArea.yMax - 15;
                mainUI.com_gem.y += Screen.height - Screen.safeArea.yMax - 15;
                mainUI.btn_signin.y += Screen.height - Screen.safeArea.yMax - 25;
                mainUI.com_gift.y += Screen.height - Screen.safeArea.yMax - 15;
                mainUI.btn_wv.y += Screen.height - Screen.safeArea.yMax - 25;
            }
            // The state controller takes page 1 when the gift switch is on, 0 otherwise.
            mainUI.state.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
            // 初始化关卡数据
            LoadCurLevel();
            // 初始化移动容器相关参数
            MoveContainer = mainUI.view_container_parent.panel;
            // Order matters: the boundaries need currentLevel, and MarkLevelPoints must allocate
            // placedPoints before InitializePlacedPoints draws the arrows and marks their cells
            // into it.
            Init_MoveContainer();
            MarkLevelPoints();
            // 重置生命值次数
            liveHeartCount = 3;
            countedBlockedArrows.Clear();
            // 初始化剩余箭头数
            if (currentLevel != null)
            {
                // Taken before any arrow is removed; the win check counts down from this value.
                arrowTotalCount = currentLevel.arrows.Count;
            }
            InitializePlacedPoints();
            ((MoneyDisplay)mainUI.com_money).btn_ch.title = GameHelper.getDesByKey("ch_out_1");
            // 如果开了红包开关
            if (GameHelper.IsGiftSwitch() && ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
            {
                // The savings pot and gift entry appear only when both the gift switch and the
                // PiggyBankSwitch config flag are on.
                mainUI.btn_saveingpot.visible = true;
                mainUI.com_gift.visible = true;
            }
            GameHelper.IsShowFirstReward();
            GameHelper.ShowStatementView();
        }

        private void OnGift(object type = null)
        {
            // Shows the saved pot amount, converted to decimal and formatted by Get102Str.
            mainUI.com_gift.text_gift.text = GameHelper.Get102Str((decimal)SaveManager.GetSaveObject().saveingpot_ch);
        }
        private void Update101(decimal coin = -1)
        {
            // -1 is the default meaning read the live balance; N0 rounds to whole units with group
            // separators, e.g. 12345.6 shows as 12,346 in an English culture.
            if (coin < 0) coin = (decimal)GameData.Coin.Value;
            if (mainUI.com_gem is GoldComponent com_gem)
            {
                com_gem.text_gold.text = $"{coin:N0}";
            }
        }
        private void OnUpdate102()
        {
            var num = GameData.Ticket.Value;
            if (mainUI.com_money is MoneyDisplay com_er)
            {
                // The ticket balance always shows two decimals, e.g. 3.5 becomes 3.50.
                com_er.text_gold.text = num.ToString("0.00");
            }
        }
        /// <summary>
        /// These object-parameter overloads match the event-handler shape and forward to the typed
        /// refreshers.
        /// </summary>
        public void OnUpdate101(object obj = null)
        {
            Update101();
        }

        public void OnUpdate102(object obj = null)
        {
            OnUpdate102();
        }

        protected override void UnregisterListeners()
        {
            // 移除订阅事件
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.reset_game, reset_game);
            // Removal uses the same method groups as RegisterListeners; delegates built from the
            // same method and target compare equal, so these calls detach what was added.
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update102, RefreshMoney);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, RefreshMoney);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.ThemeChange, ThemeChange);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UpdateSpeed, Update_MovSpeed);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UseProps, set_user_props);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.StopArrowTouch, StopArrowTouch);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.refreshGift, OnGift);

        }

        #endregion

        #region 游戏主界面
        /// <summary>
        /// 初始化游戏界面
        /// </summary>
        private void InitializePlacedPoints()
        {
            // Clears gesture flags, refreshes the level label, binds buttons, shows one heart per
            // remaining life, then builds the board; reset_game re-enters here, so all of this
            // runs again on a restart.
            isScaling = false;
            isDragging = false;
            mainUI.text_level.SetVar("lv", GameHelper.GetLevel().ToString()).FlushVars();
            AddButtonListeners();
            // 显示剩余生命值
            for (int i = liveHeartCount; i > 0; i--)
            {
                // Icons are named xin_1 to xin_3; with 3 lives all three become visible.
                mainUI.HeartsPanel.GetChild($"xin_{i}").visible = true;
            }
            Test_Container();
        }

        private void Test_Container()
        {
            // Builds the board in a fixed order: grid points (which also set the board center and
            // pivot), fitting scale and slider, centering offset, then each arrow's path, tiles,
            // head and occupied cells; only then is input enabled and the theme and currency
            // labels refreshed.
            m_curSelectArrowData = null;
            m_gesture = mainUI.com_bottom.zoomSlide;
            m_gesture.onChanged.Add(OnSlide);
            // The pivot is reset here and then replaced with the board-center ratio inside
            // DrawGridPoint.
            MoveContainer.pivot = new Vector2(0, 0);
            // With no level loaded, input is still enabled, but nothing is drawn and the theme,
            // currency and hint setup below is skipped.
            if (currentLevel == null)
            {
                hasAddInputListener = true;
                return;
            }
            DrawGridPoint(currentLevel);
            // 计算缩放比例
            float viewPortScale = CalculateViewportScale();
            // 设置容器初始缩放
            MoveContainer.scaleX = viewPortScale;
            MoveContainer.scaleY = viewPortScale;

            // 同步滑块位置
            float defaultScale = SacleToSlider(viewPortScale);
            // SacleToSlider already returns 0–100; the extra clamp keeps the slider in range.
            m_gesture.value = Mathf.Clamp(defaultScale, 0f, 100f);
            // 计算初始偏移
            // 1. 先计算可视区域中心点坐标
            float containerCenterX = mainUI.view_container_parent.width * 0.5f;
            float containerCenterY = mainUI.view_container_parent.height * 0.5f;
            // 计算差值
            float xOffset = containerCenterX - containerCenter.x;
            float yOffset = containerCenterY - containerCenter.y;
            // 应用到容器
            MoveContainer.SetPosition(xOffset, yOffset, 0);
            // 绘制箭头路径
            foreach (var arrow in currentLevel.arrows)
            {
                // CalculateArrowPoints must run first: CreateArrowLines reads pathPointList, and
                // MarkArrowOccupation maps its points back to cells.
                CalculateArrowPoints(arrow, currentLevel);
                CreateArrowLines(arrow, currentLevel);
                MarkArrowOccupation(arrow, currentLevel);
            }
            hasAddInputListener = true;
            ThemeChange();
            RefreshMoney();
            Update101();
            OnGift();
            // The hint finger lives inside MoveContainer so it pans and zooms with the board;
            // sortingOrder 9999 keeps it above the arrows, and it stays hidden until
            // ShowArrowTips.
            _FireworkView = FingerHint.CreateInstance();
            MoveContainer.AddChild(_FireworkView);
            _FireworkView.visible = false;
            _FireworkView.touchable = false;
            _FireworkView.sortingOrder = 9999;
            // Opens OpenGameUI only when GameHelper allows it and openTipsTimes is at least 1;
            // AddButtonListeners raises that counter when the statement button is hidden.
            if (GameHelper.IsShowOpenGameUI() && SingletonUnity<HallManager>.Instance.openTipsTimes >= 1)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, null);
            }
        }
        /// <summary>
        /// Fits the span between the outer grid points into the viewport minus an 80-unit margin
        /// per side and takes the tighter axis. Example: 10 columns and 12 rows at spacing 120 span
        /// 1080 by 1320; a 1080 by 1600 viewport leaves 920 by 1440, giving 0.85 and 1.09, so 0.85
        /// is used. Results outside 0.5–1.5 are clamped.
        /// </summary>
        private float CalculateViewportScale()
        {
            if (currentLevel == null) return 0.8f; // 默认值

            // 计算箭头理论总范围（从第一行到最后一行，第一列到最后一列）
            int lastColIndex = currentLevel.gridCols - 1;
            int lastRowIndex = currentLevel.gridRows - 1;
            float fullRangeWidth = lastColIndex * currentLevel.pointSpacing;
            float fullRangeHeight = lastRowIndex * currentLevel.pointSpacing;

            // 添加安全边距（确保箭头完全在视口内不被边缘遮挡）
            float safeMargin = 80f;
            float viewportAvailableWidth = mainUI.view_container_parent.width - (safeMargin * 2);
            float viewportAvailableHeight = mainUI.view_container_parent.height - (safeMargin * 2);

            // 避免除以零
            if (fullRangeWidth <= 0) fullRangeWidth = 1f;
            if (fullRangeHeight <= 0) fullRangeHeight = 1f;

            // 计算宽高比例，取最小值确保完全适配
            float scaleX = viewportAvailableWidth / fullRangeWidth;
            float scaleY = viewportAvailableHeight / fullRangeHeight;
            float adaptScale = Mathf.Min(scaleX, scaleY);

            // 确保缩放在允许范围内
            return Mathf.Clamp(adaptScale, minScale, maxScale);
        }
        #endregion

        #region 钻石余额
        /// <summary>
        /// Refreshes the ticket label and binds its click to OnMoneyClick each time the currency
        /// messages fire.
        /// </summary>
        private void RefreshMoney(object a = null)
        {
            if (mainUI.com_money is MoneyDisplay com_er)
            {
                OnUpdate102();
                ButtonUtil.SetClick(com_er, () => { OnMoneyClick(); }, false, true);
            }
        }

        private void OnMoneyClick()
        {
            // Uses the most recent make-up task; an empty history makes the click do nothing.
            if (GameData.MakeupTaskHistory.Value.Count == 0) return;
            var h = System.Linq.Enumerable.Last(GameData.MakeupTaskHistory.Value);
            Debug.Log($"makeupTaskData============{GameData.MakeupTaskHistory.Value.Count} {h.tableId}");

            // A non-positive tableId is replaced by the history length, so with 4 entries a last
            // entry with id 0 is looked up as 4.
            if (GameData.MakeupTaskHistory.Value.Count > 0 && h.tableId <= 0)
            {
                h.tableId = GameData.MakeupTaskHistory.Value.Count;
            }
            if (MakeupLookup.GetData(h.tableId) == null)
            {
                Debug.LogError($"MakeupTaskData 为空");
                return;
            }
            // showGameUI is cleared before the confirmation UI opens, and the history entry is
            // passed to that UI.
            GameHelper.showGameUI = false;
            UIDispatcher.Dispatch(UiMessageIds.MakeupConfirmUI_Open, h);
        }

        #endregion
        #region 按钮与主题
        /// <summary>
        /// Binds every toolbar and side button; it is called from InitializePlacedPoints, so it
        /// runs again on each full reset.
        /// </summary>
        private void AddButtonListeners()
        {
            // 关闭按钮
            ButtonUtil.SetClick(mainUI.btn_close, CtrlCloseUI, false, true);
            // 绑定工具栏按钮事件
            ButtonUtil.SetClick(mainUI.com_bottom.btn_clear, OnClickClear, false, true);
            ButtonUtil.SetClick(mainUI.com_bottom.btn_hint, OnClickHint, false, true);
            ButtonUtil.SetClick(mainUI.com_bottom.btn_setting, OnClickSetting, false, true);

            // wabao
            if (!GameHelper.IsGiftSwitch() && ConfigManager.GetCommonConf().WVswitch == 0)
            {
                mainUI.btn_wv.visible = false;
            }
            ButtonUtil.SetClick(mainUI.btn_wv, () =>
            {
                EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, new H5Data { normal = true, url = "" });
            }, false, true);
            ButtonUtil.SetClick(mainUI.com_bottom.btn_skin, OnClickSkin, false, true);
            ButtonUtil.SetClick(mainUI.btn_petty, OnClickPetty, false, true);
            ButtonUtil.SetClick(mainUI.btn_signin, OnClickSignIn, false, true);
            // 判断是否开启了流水展示开关
            if (ConfigManager.GetCommonConf().StatementSwitch == 1)
            {
                ButtonUtil.SetClick(mainUI.btn_statement, OnClickStatement, false, true);
            }
            else
            {
                SingletonUnity<HallManager>.Instance.openTipsTimes += 1;
                mainUI.btn_statement.visible = false;
            }
            ButtonUtil.SetClick(mainUI.btn_saveingpot, OnClickSaveingPot, false, true);
            ButtonUtil.SetClick(mainUI.com_gift, OnGiftClick, false, true);
        }

        // 应用主题色
        private void ThemeChange(object datas = null)
        {
            // Applies the day/night controller and grid point colors, then recolors every arrow.
            // Colorful colors are re-rolled only when the theme becomes 2 from another value
            // (including the initial -1), so repeated refreshes within theme 2 keep each arrow's
            // color.
            int type = GameData.ArrowDarkTheme.Value;
            int arrowType = GameData.ArrowTheme.Value;
            mainUI.mode.selectedIndex = type;
            bool isDay = type == 0;
            Debug.Log($"ArrowDarkTheme==={type}");
            // 1. 应用昼夜UI控制器
            ApplyDayNightUI(isDay);

            // 2. 根据箭头主题控制并更新箭头颜色
            bool shouldForceUpdateColor = (arrowType == 2) && (ArrowtingleColorIndex != arrowType);
            ApplyDynamicArrowColor(shouldForceUpdateColor);

            // Stored after use so the next call can tell whether the arrow theme changed.
            ArrowtingleColorIndex = arrowType;

            Debug.Log($"主题刷新完成：昼夜={type}，箭头主题={arrowType}");
        }

        // 昼夜控制
        private void ApplyDayNightUI(bool isDay)
        {
            // Nothing to recolor before DrawGridPoint has filled the list.
            if (m_gridPointViewList == null || m_gridPointViewList.Count == 0) return;
            Debug.Log($"isDay=========={isDay}");
            // 选择网格点颜色（白天/黑夜）
            ColorUtility.TryParseHtmlString(isDay ? m_curDayH5Color : m_curNightH5Color, out var targetColor);
            // 遍历网格点实例，设置颜色
            foreach (var pointView in m_gridPointViewList)
            {
                if (pointView == null) continue;
                pointView.point.color = targetColor;
            }
        }

        // 根据箭头主题控制并更新箭头颜色
        private Color GetArrowColor(ArrowData arrowData, bool forceUpdateColor = false)
        {
            // Theme 0 depends on the dark setting: 0 gives white, anything else black. Theme 2
            // keeps a per-arrow color in runtimeColor and draws a new one from the palette when
            // forced or when the field still holds the default all-zero color. Every other theme
            // value gives black.
            int arrowTheme = GameData.ArrowTheme.Value;
            switch (arrowTheme)
            {
                case 0:
                    // 经典主题：根据昼夜返回黑/白
                    int isDark = GameData.ArrowDarkTheme.Value;
                    return isDark == 0 ? Color.white : Color.black;

                case 2:
                    // 炫彩主题：实时生成/使用颜色
                    if (forceUpdateColor || arrowData.runtimeColor == default)
                    {
                        int randomIndex = Random.Range(0, arrowColors.Length);
                        arrowData.runtimeColor = arrowColors[randomIndex];
                    }
                    return arrowData.runtimeColor;

                default:
                    return Color.black; // 默认兜底颜色
            }
        }

        //箭头统一颜色去管理
        private void ApplyDynamicArrowColor(bool forceUpdate = false)
        {
            // 校验数据源（如 currentLevel.arrows 非空）
            if (currentLevel == null || currentLevel.arrows == null) return;
            // Forcing only matters in theme 2, because the other themes compute their colors
            // without stored state.
            bool isColorThemeDynamic = GameData.ArrowTheme.Value == 2;
            foreach (var arrowData in currentLevel.arrows)
            {
                bool realForceUpdate = isColorThemeDynamic && forceUpdate;
                // 1. 统一获取箭头颜色
                Color arrowColor = GetArrowColor(arrowData, realForceUpdate);
                // 2. 统一更新箭头线段颜色
                if (arrowData.lineUnits != null)
                {
                    foreach (var lineUnit in arrowData.lineUnits)
                    {
                        if (lineUnit == null) continue;
                        // Every line tile and the head icon get the same color, so an arrow always
                        // shows as one color.
                        lineUnit.GetChild("line").asGraph.color = arrowColor;
                    }
                }
                // 3. 统一更新箭头主体颜色
                if (arrowData.arrowObj != null)
                {
                    var arrowIcon = arrowData.arrowObj.GetChild("icon").asImage;
                    if (arrowIcon != null)
                    {
                        arrowIcon.color = arrowColor;
                    }
                }
            }
        }

        // 震动
        private void Vibrate(bool isOpen = false)
        {

            Debug.Log($"震动反馈：{isOpen}");
            // Only on Android: reaches the vibrator service through the current activity over JNI
            // and vibrates 100 ms for isOpen, 50 ms otherwise; other platforms just log.
            if (Application.platform == RuntimePlatform.Android)
            {
                long milliseconds = isOpen ? 100 : 50;
                // 调用Android原生震动API
                AndroidJavaObject unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject vibrator = context.Call<AndroidJavaObject>("getSystemService", "vibrator");
                vibrator.Call("vibrate", milliseconds);
            }
        }
        #endregion
        #region 关卡数据处理
        /// <summary>
        /// Adds the finger delta to the container position and clamps each axis. With panThreshold
        /// at -300, x may range from -(scaled width + 300) to Screen.width + 300; e.g. width 1000
        /// at scale 0.8 on a 1080-pixel screen allows -1100 to 1380.
        /// </summary>
        private void DragViewPort(Vector2 deltaScreenPos)
        {
            Debug.Log($"[arrow] 移动容器：{deltaScreenPos}");

            // 计算容器新位置（累加拖拽增量）
            float newX = MoveContainer.x + deltaScreenPos.x;
            float newY = MoveContainer.y + deltaScreenPos.y;

            // 限制容器可移动范围
            float containerWidth = MoveContainer.width * MoveContainer.scaleX;
            float containerHeight = MoveContainer.height * MoveContainer.scaleY;
            float xClampMin = -containerWidth + panThreshold;
            float xClampMax = Screen.width - panThreshold;
            newX = Mathf.Clamp(newX, xClampMin, xClampMax);
            float yClampMin = -containerHeight + panThreshold;
            float yClampMax = Screen.height - panThreshold;
            newY = Mathf.Clamp(newY, yClampMin, yClampMax);

            // 更新容器位置
            MoveContainer.SetPosition(newX, newY, 0);
        }

        // 初始化有效拖拽区边界
        private void Init_MoveContainer()
        {
            // The boundaries span from the first grid point (mainUI.point) to the last; e.g.
            // point.x 100, 6 columns and spacing 60 give xMin 100 and xMax 400. Only
            // IsOutOfBoundary reads them.
            if (currentLevel == null) return;
            boundary_xMin = mainUI.point.x;
            boundary_yMin = mainUI.point.y;
            boundary_xMax = mainUI.point.x + (currentLevel.gridCols - 1) * currentLevel.pointSpacing;
            boundary_yMax = mainUI.point.y + (currentLevel.gridRows - 1) * currentLevel.pointSpacing;
        }

        private void LoadCurLevel()
        {
            // If LevelManager reports no such level, currentLevel keeps whatever it held before.
            int level = GameHelper.GetLevel();
            bool exist = LevelManager.Current.LoadLevel(level);
            if (!exist) return;
            currentLevel = LevelManager.Current.CurrentLevel;
        }

        // 首次加载所有关卡数据（缓存优化）
        public static void InitAllLevelData()
        {
            // Reads the whole level set from StreamingAssets into the static cache in one go;
            // LoadLevelById then searches that cache.
            string jsonPath = Path.Combine(Application.streamingAssetsPath, "all_levels.json");
            string jsonStr = File.ReadAllText(jsonPath);
            allLevelData = JsonUtility.FromJson<LevelSet>(jsonStr);
        }

        // 按ID加载关卡
        public static LevelData LoadLevelById(int targetLevelId)
        {
            // Returns null both when the cache was never filled and when no level has the id; only
            // the second case logs a warning.
            LevelSet allData = allLevelData;
            if (allData == null || allData.levels == null)
            {
                return null;
            }

            // 遍历查找匹配ID的关卡
            foreach (LevelData level in allLevelData.levels)
            {
                if (level.levelId == targetLevelId)
                {
                    return level;
                }
            }

            Debug.LogWarning($"未找到关卡ID: {targetLevelId}");
            return null;
        }

        // 辅助方法：单索引转行/列
        private void ConvertIndexToRowCol(int pointIndex, int cols, out int row, out int col)
        {
            // Row-major layout: index 13 with 5 columns is row 2, column 3.
            row = pointIndex / cols;
            col = pointIndex % cols;
        }

        // 辅助方法：计算单个点的坐标
        private Vector2 GetSinglePointScreenPos(int row, int col)
        {
            // Positions are relative to mainUI.point, with columns growing right and rows growing
            // down; e.g. row 2, column 3 at spacing 60 lies 180 right of and 120 below it.
            float startX = mainUI.point.x;
            float startY = mainUI.point.y;
            float x = startX + col * currentLevel.pointSpacing;
            float y = startY + row * currentLevel.pointSpacing;
            return new Vector2(x, y);
        }

        // 辅助方法：通过单索引计算坐标
        private Vector2 GetPointScreenPosByIndex(int pointIndex, int cols)
        {
            ConvertIndexToRowCol(pointIndex, cols, out int row, out int col);
            return GetSinglePointScreenPos(row, col);
        }

        // 辅助方法：通过本地坐标计算单索引
        private int GetLocalPointIndex(Vector2 localPos, LevelData levelData)
        {
            float startX = mainUI.point.x;
            float startY = mainUI.point.y;
            // Inverse of GetSinglePointScreenPos, rounding to the nearest grid point so small
            // offsets snap to a cell: with point.x 100 and spacing 60, x=221 becomes column 2.
            int colOffset = Mathf.RoundToInt((localPos.x - startX) / levelData.pointSpacing);
            int rowOffset = Mathf.RoundToInt((localPos.y - startY) / levelData.pointSpacing);
            return rowOffset * levelData.gridCols + colOffset;
        }

        // 辅助方法：角度转方向描述
        private string AngleToDirection(float angle)
        {
            // Rounds first so a rotation like 89.9 still matches; any angle other than 0, 90, 180
            // or 270 falls back to right.
            angle = Mathf.Round(angle);
            if (angle == 0f) return "right";
            if (angle == 90f) return "down";
            if (angle == 180f) return "left";
            if (angle == 270f) return "up";
            return "right";
        }

        // 辅助方法：方向描述转角度
        private float DirectionToAngle(string direction)
        {
            // Gives the head icon's rotation for a direction; unknown strings get 0, the same as
            // up.
            return direction switch
            {
                "up" => 0f,
                "right" => 90f,
                "down" => 180f,
                "left" => 270f,
                _ => 0f
            };
        }

        // 绘制网格点
        private void DrawGridPoint(LevelData levelData)
        {
            // 批量创建并添加点位
            int rows = levelData.gridRows;
            int cols = levelData.gridCols;
            // Creates one point view per cell in row-major order and keeps them in
            // m_gridPointViewList; the board center and container pivot are set only after every
            // point exists.
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    var pointView = ArrowPoint.CreateInstance();
                    Vector2 pos = GetSinglePointScreenPos(row, col); // 复用坐标计算方法
                    pointView.SetPosition(pos.x, pos.y, 0);
                    MoveContainer.AddChild(pointView);
                    m_gridPointViewList.Add(pointView);
                }
            }

            // 初始化容器参数
            InitBoardCenterReference(levelData);
            SetContainerCenter();
        }

        // 计算棋盘中心坐标
        private void InitBoardCenterReference(LevelData levelData)
        {
            // 1. 计算所有点的边界
            Vector2 minPointPos = GetSinglePointScreenPos(0, 0);
            // The center is the midpoint of the first and last grid points; e.g. with the first
            // point at (100,100), spacing 60, 6 columns and 8 rows, the last point is (400,520)
            // and the center (250,310).
            Vector2 maxPointPos = GetSinglePointScreenPos(levelData.gridRows - 1, levelData.gridCols - 1);
            // 2. 计算中心坐标
            containerCenter.x = (minPointPos.x + maxPointPos.x) / 2;
            containerCenter.y = (minPointPos.y + maxPointPos.y) / 2;
        }

        /// <summary>
        /// 根据棋盘中心设置移动容器的锚点
        /// </summary>
        private void SetContainerCenter()
        {
            // The pivot is the board center as a 0–1 fraction of the container size, clamped; e.g.
            // center (250,310) in an 800 by 1240 container gives (0.3125, 0.25).
            if (MoveContainer == null) return;
            // 计算相对比例（归一化到0-1范围）
            float normalizedX = containerCenter.x / MoveContainer.width;
            float normalizedY = containerCenter.y / MoveContainer.height;
            // 限制在有效范围内
            normalizedX = Mathf.Clamp01(normalizedX);
            normalizedY = Mathf.Clamp01(normalizedY);
            // 设置pivot属性
            MoveContainer.pivot = new Vector2(normalizedX, normalizedY);
        }
        // 计算箭头路径点
        private void CalculateArrowPoints(ArrowData arrow, LevelData levelData)
        {
            // Walks path from startPoint one cell per direction string and records each cell's
            // position, so n steps give n+1 points. Example with 5 columns: start 7 (row 1, column
            // 2) and path right, down visit indices 8 and 13. An unknown direction string repeats
            // the current cell.
            arrow.pathPointList = new List<Vector2>();
            int cols = levelData.gridCols;
            int currentIndex = arrow.startPoint;
            Vector2 startScreenPos = GetPointScreenPosByIndex(currentIndex, cols); // 复用方法
            arrow.pathPointList.Add(startScreenPos);

            foreach (string dir in arrow.path)
            {
                ConvertIndexToRowCol(currentIndex, cols, out int tempRow, out int tempCol); // 复用方法
                switch (dir)
                {
                    case "up": tempRow -= 1; break;
                    case "down": tempRow += 1; break;
                    case "left": tempCol -= 1; break;
                    case "right": tempCol += 1; break;
                }
                currentIndex = tempRow * cols + tempCol;
                arrow.pathPointList.Add(GetPointScreenPosByIndex(currentIndex, cols)); // 复用方法
            }
        }


        //绘制箭头轨迹线条
        private void CreateArrowLines(ArrowData arrow, LevelData levelData)
        {
            // 初始化数据结构
            arrow.lineUnits = new List<UiComponent>();
            // totalTrack is the sampled path the whole arrow slides along: six samples 10 units
            // apart from the start of each step, so two steps give 12 samples and a
            // trackTotalLength of 110.
            arrow.originalLinePos = new List<Vector2>();
            arrow.lineTrackIndex = new List<int>();
            arrow.totalTrack = new List<Vector2>();

            // 获取基础路径点
            List<Vector2> pathPoints = arrow.pathPointList;
            // This first pass only fills totalTrack and finalMoveDir; the tiles themselves are
            // built by the second pass below.
            if (pathPoints.Count >= 2)
            {
                // 1. 生成具体点位的轨迹
                for (int i = 0; i < pathPoints.Count - 1; i++)
                {
                    Vector2 currentPoint = pathPoints[i];
                    string dir = arrow.path[i];
                    float offsetX = 0, offsetY = 0;
                    switch (dir)
                    {
                        case "right": offsetX = 10; break;
                        case "left": offsetX = -10; break;
                        case "down": offsetY = 10; break;
                        case "up": offsetY = -10; break;
                    }

                    Vector2 segPos = currentPoint;
                    for (int j = 0; j < 6; j++)
                    {
                        arrow.totalTrack.Add(segPos);
                        segPos.x += offsetX;
                        segPos.y += offsetY;
                    }

                }
                if (arrow.path.Count > 0)
                {
                    // 确定最终移动方向
                    arrow.finalMoveDir = arrow.path[arrow.path.Count - 1];
                }
            }

            // 处理单点箭头
            if (pathPoints.Count < 2)
            {
                // 生成箭头
                SetArrowObjAndAngle(arrow, pathPoints[0]);
                // 确定最终移动方向
                arrow.finalMoveDir = AngleToDirection(arrow.arrowObj.rotation);
                // A head-only arrow gets a one-sample track and no line tiles, and its direction
                // comes from the rotation set from defaultDir.
                arrow.arrowTrackIndex = 0;
                arrow.originalArrowPos = new Vector2(arrow.arrowObj.x, arrow.arrowObj.y);
                arrow.totalTrack.Add(pathPoints[0]);
                return;
            }

            // 1. 生成线段点位
            List<Vector2> pointSequence = new List<Vector2>();
            // Rebuilds the same sample sequence as totalTrack, this time to place one tile per
            // sample.
            for (int i = 0; i < pathPoints.Count - 1; i++)
            {
                Vector2 currentPoint = pathPoints[i];
                string dir = arrow.path[i];
                float offsetX = 0, offsetY = 0;
                switch (dir)
                {
                    case "right": offsetX = 10; break;
                    case "left": offsetX = -10; break;
                    case "down": offsetY = 10; break;
                    case "up": offsetY = -10; break;
                }

                Vector2 segPos = currentPoint;
                for (int j = 0; j < 6; j++)
                {
                    pointSequence.Add(segPos);
                    segPos.x += offsetX;
                    segPos.y += offsetY;
                }
            }

            // 2. 移除最后一个点位（最后一个点位将被头部占位图标替代）
            if (pointSequence.Count > 0)
            {
                // The last sample is dropped because the head icon takes the front; two steps
                // therefore give 11 tiles.
                pointSequence.RemoveAt(pointSequence.Count - 1);
            }

            // 3. 生成点位对象并设置顺序
            for (int i = 0; i < pointSequence.Count; i++)
            {
                Vector2 pos = pointSequence[i];
                // 生成点位对象
                var lineObj = LineTile.CreateInstance();
                lineObj.SetPosition(pos.x, pos.y, 0);
                // Each tile takes the arrow's color and forwards clicks to OnClickArrowButton, so
                // tapping any part of the body counts as tapping the arrow.
                Color arrowColor = GetArrowColor(arrow);
                lineObj.GetChild("line").asGraph.color = arrowColor;
                lineObj.visible = true;
                lineObj.touchable = true;
                lineObj.name = "Arrow_" + arrow.id;

                // 添加点击事件监听
                lineObj.onClick.Add(() => OnClickArrowButton(arrow));
                MoveContainer.AddChild(lineObj);

                // 记录数据
                arrow.lineUnits.Add(lineObj);
                arrow.originalLinePos.Add(pos);
                arrow.lineTrackIndex.Add(i);
            }

            // 生成箭头
            SetArrowObjAndAngle(arrow, pathPoints[pathPoints.Count - 1]);
            arrow.originalArrowPos = new Vector2(arrow.arrowObj.x, arrow.arrowObj.y);
            // 确定箭头移动索引和方向
            arrow.arrowTrackIndex = arrow.totalTrack.Count - 1;
            arrow.movedDistance = 0;
            arrow.trackTotalLength = (arrow.totalTrack.Count - 1) * 10;
            arrow.arrowInitOffset = arrow.trackTotalLength;
            arrow.lineInitOffsets = new List<float>();
            for (int k = 0; k < arrow.lineUnits.Count; k++)
            {
                arrow.lineInitOffsets.Add(k * 10);
            }
        }

        // 记录箭头路径占用的点位
        private void MarkArrowOccupation(ArrowData arrow, LevelData levelData)
        {
            // Maps each path point back to its cell, marks it in placedPoints and remembers the
            // list per arrow so DestroyArrowOccupation can clear exactly those cells; points
            // outside the grid are ignored.
            var occupiedPoints = new List<(int row, int col)>();
            int cols = levelData.gridCols;
            foreach (Vector2 pathPoint in arrow.pathPointList)
            {
                int pointIndex = GetLocalPointIndex(pathPoint, levelData);
                ConvertIndexToRowCol(pointIndex, cols, out int row, out int col);
                if (row >= 0 && row < levelData.gridRows && col >= 0 && col < levelData.gridCols)
                {
                    placedPoints[row, col] = true;
                    occupiedPoints.Add((row, col));
                }
            }
            arrowOccupiedPoints[arrow] = occupiedPoints;
        }

        /// <summary>
        /// 设置棋盘道具
        /// </summary>
        private void set_user_props(object obj)
        {
            // Prop 0 shows a hint; prop 1 toggles removal mode, so a second 1 before any arrow is
            // tapped turns it back off. Null and other values do nothing; obj must box an int.
            if (obj != null)
            {
                var value = (int)obj;
                Debug.Log($"Set User Prop: {value}");
                if (value == 0)
                {
                    ShowArrowTips();
                }
                else if (value == 1)
                {
                    toolUse = !toolUse;
                    GameHelper.ShowTips("delete_arrow", true);
                }
            };
        }
        /// <summary>
        /// 棋盘上方按钮 清空按钮
        /// </summary>
        private void OnClickClear()
        {
            // Opens the tips UI with 1, the same value set_user_props treats as removal; the hint
            // button below passes 0.
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowTipsUI_Open, 1);
        }
        /// <summary>
        /// 棋盘上方按钮 提示按钮
        /// </summary>

        private void OnClickHint()
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowTipsUI_Open, 0);
        }
        /// <summary>
        /// 棋盘上方按钮 设置按钮
        /// </summary>

        private void OnClickSetting()
        {
            // Hands the current fly-out speed to the settings UI; a new value comes back through
            // the UpdateSpeed message.
            UIDispatcher.Dispatch(UiMessageIds.ArrowSettingUI_Open, _moveSpeed);
        }
        /// <summary>
        /// 棋盘上方按钮 换肤按钮
        /// </summary>
        private void OnClickSkin()
        {
            UIDispatcher.Dispatch(UiMessageIds.ArrowThemeUI_Open, null);
        }
        private void OnClickPetty()
        {
            UIDispatcher.Dispatch(UiMessageIds.PettyAwardUI_Open, null);
        }
        /// <summary>
        /// 签到按钮
        /// </summary>
        private void OnClickSignIn()
        {
            UIDispatcher.Dispatch(UiMessageIds.SignInUI_Open, null);
        }
        /// <summary>
        /// 点击流水按钮
        /// </summary>
        private void OnClickStatement()
        {
            UIDispatcher.Dispatch(UiMessageIds.StatementViewUI_Open, null);
        }

        //点击储蓄罐
        private void OnClickSaveingPot()
        {
            UIDispatcher.Dispatch(UiMessageIds.SaveingPotUI_Open, null);
        }

        //点击红包入口
        private void OnGiftClick()
        {
            UIDispatcher.Dispatch(UiMessageIds.SaveingPotUI_Open, null);
        }
        private void OnFickerPlayed()
        {
            // Called when com_ficker's transition finishes, hiding it again after
            // PlayBlockedSound.
            mainUI.com_ficker.visible = false;
        }


        /// <summary>
        /// Converts the flipped touch point into view_container_parent's local space and accepts it
        /// when it falls inside that rectangle, edges included.
        /// </summary>
        private bool IsTouchableInValidArea(Vector2 touchPosition)
        {
            if (mainUI.view_container_parent == null)
                return false;
            // 计算触摸点相对于可视容器的位置
            Vector2 localPos = mainUI.view_container_parent.GlobalToLocal(touchPosition);
            // 判定拖拽有效区域，判断本地坐标是否在区域内
            return localPos.x >= 0 && localPos.x <= mainUI.view_container_parent.width &&
                localPos.y >= 0 && localPos.y <= mainUI.view_container_parent.height;
        }

        // 将缩放值转换为滑块值（0-100）
        private float SacleToSlider(float scaleValue)
        {
            // Linear map of 0.5–1.5 onto 0–100: scale 1.0 gives 50, and out-of-range scales are
            // clamped first.
            return Mathf.Clamp((Mathf.Clamp(scaleValue, minScale, maxScale) - minScale) / (maxScale - minScale) * 100f, 0, 100);
        }

        // 将滑块值（0-100）转换为缩放值
        private float SliderToScale(float sliderValue)
        {
            // Inverse map: slider 25 gives 0.5 + 0.25 × 1.0 = 0.75.
            float normalized = Mathf.Clamp(sliderValue, 0f, 100f) / 100f;
            return Mathf.Clamp(minScale + normalized * (maxScale - minScale), minScale, maxScale);
        }

        private void OnSlide()
        {
            // Slider changes set both axes directly; pinch zoom also writes the slider value,
            // keeping the two in step.
            var value = SliderToScale((float)m_gesture.value);
            MoveContainer.scaleX = value;
            MoveContainer.scaleY = value;
        }

        #endregion

        #region 箭头操作管理
        // 处理箭头点击事件
        private void OnClickArrowButton(ArrowData arrow)
        {
            // Taps on an arrow that is already flying or bouncing are ignored.
            if (arrow.isMoving)
            {
                Debug.Log($"[arrow] {arrow.id}正在移动，请勿点击其他箭头");
                return;
            }
            SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("ui_ButtonDefault", 0f, false, true);
            Vibrate(true);
            // Tapping the hinted arrow clears the hint.
            if (m_curSelectArrowData == arrow) HideArrowTips();
            // In removal mode the arrow is deleted without a block check, so no heart can be lost.
            if (toolUse)
            {
                RemoveArrowTail(arrow);
                return;
            }
            // 标记当前箭头为正在移动状态
            arrow.isMoving = true;


            // isMoving is set before either animation so further taps are ignored; the bounce
            // clears it when done, while the fly-out clears it when the arrow is removed.
            bool isBlocked = CheckArrowBlockedChange(arrow);
            Debug.Log($"[arrow] 点击箭头 id：" + arrow.id + $" hasBlock=阻挡=={isBlocked}");
            if (isBlocked)
            {
                // 被阻挡，执行撞击回弹动画
                StartCoroutine(BlockedShakeTween(arrow));
            }
            else
            {
                // 无阻挡，执行普通移动动画
                DestroyArrowOccupation(arrow);
                // The cells are freed before the fly-out starts, so other arrows stop counting
                // this one as a blocker at once.
                StartCoroutine(MoveUntilOutArrow(arrow));
            }
        }

        /// <summary>
        /// 判断当前点击箭头是否被阻挡。
        /// 如果被阻挡，扣除一次生命值
        /// </summary>
        /// <param name="arrow"></param>
        /// <returns></returns>
        private bool CheckArrowBlockedChange(ArrowData arrow)
        {
            // Hearts fall once per distinct blocked arrow: from 3, a first new blocked arrow hides
            // xin_3 and a second hides xin_2. When the count reaches 0, PassLevel(false) runs in
            // place of the icon update.
            var exist = CheckArrowBlocked(arrow);
            if (exist)
            {
                if (!countedBlockedArrows.Contains(arrow)) // 未统计过当前箭头
                {
                    // 标记为已统计
                    countedBlockedArrows.Add(arrow);
                    // 减少剩余生命值
                    liveHeartCount--;
                    // 更新UI显示
                    if (liveHeartCount > 0) mainUI.HeartsPanel.GetChild($"xin_{liveHeartCount + 1}").visible = false;
                    // 若剩余次数为0，触发失败逻辑
                    if (liveHeartCount <= 0) PassLevel(false);
                }
            }
            return exist;
        }

        /// <summary>
        /// 判断当前箭头前方是否存在阻挡
        /// </summary>
        /// <param name="arrow"></param>
        /// <returns></returns>
        private bool CheckArrowBlocked(ArrowData arrow)
        {
            // 前置校验
            if (placedPoints == null || currentLevel == null) return false;
            // 1. 获取箭头当前位置
            Vector2 arrowPos = new Vector2(arrow.arrowObj.x, arrow.arrowObj.y);

            // 2. 计算单索引
            int pointIndex = GetLocalPointIndex(arrowPos, currentLevel);

            // 3. 用辅助方法转换行列
            ConvertIndexToRowCol(pointIndex, currentLevel.gridCols, out int arrowRow, out int arrowCol);

            // 边界校验（基于行列）
            if (arrowRow < 0 || arrowRow >= currentLevel.gridRows
                || arrowCol < 0 || arrowCol >= currentLevel.gridCols)
            {
                // A head that maps outside the grid counts as unblocked.
                return false;
            }

            // 获取箭头方向（从路径中获取或使用默认方向）
            string dir;
            // Direction falls back from the last path step to defaultDir and then to up, the same
            // chain as GetDirection.
            if (arrow.path != null && arrow.path.Count > 0)
            {
                dir = arrow.path[arrow.path.Count - 1];
            }
            else if (!string.IsNullOrEmpty(arrow.defaultDir))
            {
                dir = arrow.defaultDir;
            }
            else
            {
                // 如果都没有，默认向上
                dir = "up";
            }

            // 根据方向检查更远处的点位是否被二维数组标记
            switch (dir)
            {
                // Any marked cell anywhere further along the head's column or row blocks, not just
                // the adjacent one; the head's own cell is skipped because scanning starts one
                // step out.
                case "up":
                    // 从arrowRow-1开始向上检查
                    for (int row = arrowRow - 1; row >= 0; row--)
                    {
                        if (placedPoints[row, arrowCol])
                        {
                            return true;
                        }
                    }
                    break;

                case "down":
                    // 从arrowRow+1开始向下检查
                    for (int row = arrowRow + 1; row < currentLevel.gridRows; row++)
                    {
                        if (placedPoints[row, arrowCol])
                        {
                            return true;
                        }
                    }
                    break;

                case "left":
                    // 从arrowCol-1开始向左检查
                    for (int col = arrowCol - 1; col >= 0; col--)
                    {
                        if (placedPoints[arrowRow, col])
                        {
                            return true;
                        }
                    }
                    break;

                case "right":
                    // 从arrowCol+1开始向右检查
                    for (int col = arrowCol + 1; col < currentLevel.gridCols; col++)
                    {
                        if (placedPoints[arrowRow, col])
                        {
                            return true;
                        }
                    }
                    break;
            }

            // 没有找到阻挡
            return false;
        }

        /// <summary>
        /// Finds how far the head can move before the next marked cell. It replays path from
        /// startPoint to the head cell, then steps in the head direction counting empty cells; at
        /// the first marked cell it returns (empty cells + 1) × spacing − offset, at least 6. With
        /// spacing 60 and offset 3, one empty cell then a blocker gives 117 and an adjacent blocker
        /// 57. Leaving the grid, or having no grid or level, returns 20.
        /// </summary>
        private float CheckLineRemainLength(ArrowData arrow, float offset = 20f)
        {
            // 前置校验
            if (placedPoints == null || currentLevel == null) return 20;

            var row = arrow.startPoint / currentLevel.gridCols;        // 起点行
            var col = arrow.startPoint % currentLevel.gridCols; // 起点列

            // 线条走过的路径，就已经被占用了
            foreach (string dir in arrow.path)
            {
                switch (dir)
                {
                    case "up": row -= 1; break;
                    case "down": row += 1; break;
                    case "left": col -= 1; break;
                    case "right": col += 1; break;
                }
            }

            // 获取箭头方向（从路径中获取或使用默认方向）
            string direction = GetDirection(arrow);

            // 根据方向检查更远处的点位是否被二维数组标记
            int offsetCount = 0;
            while (true)
            {
                switch (direction)
                {
                    case "up": row -= 1; break;
                    case "down": row += 1; break;
                    case "left": col -= 1; break;
                    case "right": col += 1; break;
                }
                if (row < 0 || row >= currentLevel.gridRows || col < 0 || col >= currentLevel.gridCols) return 20;
                if (placedPoints[row, col])
                {
                    return Mathf.Max((offsetCount + 1) * currentLevel.pointSpacing - offset, 6); // 间距至少6
                }
                else
                {
                    offsetCount += 1;
                }
            }
        }
        //箭头消除
        private void RemoveArrowTail(ArrowData arrow)
        {
            // Deletes an arrow at once: tiles and head are disposed, its cells freed, the count
            // decremented and the arrow dropped from currentLevel.arrows. The level then either
            // ends in a win or may grant a small reward, and removal mode is switched off.
            if (arrow == null) return;
            // 重置当前选中箭头
            if (m_curSelectArrowData == arrow) HideArrowTips();
            // 停止移动
            arrow.isMoving = false;
            // 隐藏并销毁轨迹线条
            if (arrow.lineUnits != null)
            {
                foreach (var lineUnit in arrow.lineUnits)
                {
                    if (lineUnit == null) continue;
                    MoveContainer.RemoveChild(lineUnit);
                    lineUnit.Dispose(); // 释放UI资源
                }
                arrow.lineUnits.Clear();
            }
            // 隐藏并销毁箭头本体
            if (arrow.arrowObj != null)
            {
                MoveContainer.RemoveChild(arrow.arrowObj);
                arrow.arrowObj.Dispose(); // 释放UI资源
                arrow.arrowObj = null;
            }


            // 释放箭头占点
            DestroyArrowOccupation(arrow);
            // 箭头计数
            arrowTotalCount--;
            if (currentLevel != null && currentLevel.arrows != null)
            {
                currentLevel.arrows.Remove(arrow);
            }
            // 无箭头，通关
            if (arrowTotalCount <= 0)
            {
                PassLevel(true);
            }
            else
            {
                // 没有通关，随机弹出小额奖励
                ShowSmallReward();
            }
            toolUse = false;
            Debug.Log($"[arrow] 箭头已彻底删除");
        }

        // 箭头对象的创建
        private void SetArrowObjAndAngle(ArrowData arrow, Vector2 pos)
        {
            // The head icon is rotated from the last path step, else from defaultDir; with neither
            // it keeps its default rotation. Clearing isMoving at the end leaves a freshly built
            // arrow ready for taps.
            var newArrowObj = ArrowEndIcon.CreateInstance();
            newArrowObj.SetPosition(pos.x, pos.y, 0);
            newArrowObj.touchable = true;
            // 转向
            if (arrow.path != null && arrow.path.Count > 0)
            {
                // 有路径，根据最后一步方向设置角度
                string finalDirection = arrow.path[arrow.path.Count - 1];
                newArrowObj.rotation = DirectionToAngle(finalDirection);
            }
            else if (!string.IsNullOrEmpty(arrow.defaultDir))
            {
                // 无路径，使用默认方向
                newArrowObj.rotation = DirectionToAngle(arrow.defaultDir);
            }
            // 1. 获取箭头颜色
            Color arrowColor = GetArrowColor(arrow);
            var arrowIcon = newArrowObj.GetChild("icon").asImage;
            if (arrowIcon != null)
            {
                arrowIcon.color = arrowColor;
            }

            newArrowObj.visible = true;
            newArrowObj.name = "Arrow_" + arrow.id;
            newArrowObj.onClick.Add(() => OnClickArrowButton(arrow));
            MoveContainer.AddChild(newArrowObj);
            arrow.arrowObj = newArrowObj;
            arrow.isMoving = false;
        }

        //阻挡动画
        private IEnumerator BlockedShakeTween(ArrowData arrow)
        {
            // Moves the whole arrow forward at 1200 units per second until it covers the gap from
            // CheckLineRemainLength with offset 3, plays the bump effect, then snaps back to the
            // start in the same frame. Example: a 117-unit gap takes about 0.1 s. The loop stops
            // early if the head has been disposed.
            arrow.movedDistance = 0; // 重置移动距离
            arrow.finalMoveDir = GetDirection(arrow);
            // 获取箭头运动方向，算出到障碍物的距离
            var targetDistance = CheckLineRemainLength(arrow, 3);
            // 计算到达目标距离的总时间
            float totalMoveTime = targetDistance / targetMoveSpeed;
            float elapsedTime = 0;
            // 第一阶段：匀速运动到目标位置（时长 = totalMoveTime）
            while (elapsedTime < totalMoveTime)
            {
                if (arrow == null || arrow.arrowObj == null) yield break;
                elapsedTime += Time.deltaTime;
                float baseDistance = targetMoveSpeed * elapsedTime;
                // 确保最终距离不超过目标距离
                arrow.movedDistance = Mathf.Min(baseDistance, targetDistance);
                // 调用更新线条和箭头位置的方法
                UpdateLinePositions(arrow);
                yield return null;
            }

            // 播放撞击动效
            PlayBlockedSound();
            // 确保到达目标距离
            arrow.movedDistance = targetDistance;
            UpdateLinePositions(arrow);

            // 回退到原点
            arrow.movedDistance = 0;
            UpdateLinePositions(arrow);
            // 确保箭头和线条回到原始位置
            if (arrow.arrowObj != null)
            {
                // After recomputing at distance 0, the head and tiles are also set back to their
                // stored original positions.
                arrow.arrowObj.SetPosition(arrow.originalArrowPos.x, arrow.originalArrowPos.y, 0);
            }
            for (int i = 0; i < arrow.lineUnits.Count; i++)
            {
                if (i < arrow.originalLinePos.Count && arrow.lineUnits[i] != null)
                {
                    arrow.lineUnits[i].SetPosition(arrow.originalLinePos[i].x, arrow.originalLinePos[i].y, 0);
                }
            }

            // 标记箭头不再移动
            arrow.isMoving = false;

        }

        // 按已移动距离更新线条和箭头位置
        private void UpdateLinePositions(ArrowData arrow)
        {
            // Each tile sits at its initial offset plus movedDistance along the track, and the
            // head at arrowInitOffset plus the same distance, so the body follows its bends.
            // Example: tile 3 (offset 30) with movedDistance 25 lands halfway between samples 5
            // and 6.
            for (int i = 0; i < arrow.lineUnits.Count; i++)
            {
                float lineOffset = arrow.lineInitOffsets[i] + arrow.movedDistance;
                Vector2 linePos = GetTrackPosition(arrow, lineOffset);
                arrow.lineUnits[i].SetPosition(linePos.x, linePos.y, 0);
            }
            float arrowOffset = arrow.arrowInitOffset + arrow.movedDistance;
            Vector2 arrowPos = GetTrackPosition(arrow, arrowOffset);
            arrow.arrowObj.SetPosition(arrowPos.x, arrowPos.y, 0);
        }

        private void Update_MovSpeed(object speed = null)
        {
            // speed must box a float; null leaves the current speed unchanged.
            if (speed != null)
            {
                _moveSpeed = (float)speed;
            }
        }

        //单箭头移动到终点
        private IEnumerator MoveUntilOutArrow(ArrowData arrow)
        {
            // Each frame adds _moveSpeed × deltaTime (about 25 units at 1500 per second and 60
            // frames) until the tail, at offset 0, passes the boundary in the final direction.
            // Then tiles and head are disposed and the count drops; the arrow stays in
            // currentLevel.arrows with a null head, which is why later loops check arrowObj for
            // null.
            arrow.movedDistance = 0; // 重置移动距离
            arrow.finalMoveDir = GetDirection(arrow);
            while (true)
            {
                if (arrow == null || arrow.arrowObj == null) yield break;
                // 每帧更新距离
                float moveAmount = _moveSpeed * Time.deltaTime;
                arrow.movedDistance += moveAmount;

                // 更新线条和箭头位置
                UpdateLinePositions(arrow);

                // 计算尾部当前位置用于判断是否越界
                Vector2 currentHeadPos = GetTrackPosition(arrow, arrow.movedDistance);

                // 检查是否越界
                if (IsOutOfBoundary(currentHeadPos, arrow.finalMoveDir))
                {
                    // 移除所有线条
                    foreach (var lineUnit in arrow.lineUnits)
                    {
                        if (lineUnit != null)
                        {
                            MoveContainer.RemoveChild(lineUnit);
                            lineUnit.Dispose();
                        }
                    }
                    arrow.lineUnits.Clear(); // 清空集合
                    // 隐藏并销毁箭头本体
                    if (arrow.arrowObj != null)
                    {
                        MoveContainer.RemoveChild(arrow.arrowObj);
                        arrow.arrowObj.Dispose();
                        arrow.arrowObj = null;
                    }

                    // 停止当前协程
                    arrow.isMoving = false;
                    arrowTotalCount--;
                    if (arrowTotalCount <= 0)
                    {
                        PassLevel(true);
                        yield break;
                    }

                    // 没有通关，随机弹出小额奖励
                    ShowSmallReward();
                    yield break;
                }

                yield return null;
            }
        }

        // 沿轨迹计算指定距离处的位置，超出轨迹后沿最终方向延伸
        private Vector2 GetTrackPosition(ArrowData arrow, float distance)
        {
            // Within the track, the distance is split into 10-unit samples and interpolated: 25
            // lands halfway between samples 2 and 3. Past trackTotalLength the position extends
            // from the last sample along finalMoveDir, so the arrow keeps going straight once its
            // path ends.
            int trackCount = arrow.totalTrack.Count;
            if (distance <= arrow.trackTotalLength)
            {
                float segment = distance / 10f;
                int fromIndex = Mathf.FloorToInt(segment);
                int toIndex = Mathf.Min(fromIndex + 1, trackCount - 1);
                float t = segment - fromIndex;
                return Vector2.Lerp(arrow.totalTrack[fromIndex], arrow.totalTrack[toIndex], t);
            }
            float extraDistance = distance - arrow.trackTotalLength;
            return arrow.totalTrack[trackCount - 1] + GetMoveDirection(arrow.finalMoveDir) * extraDistance;
        }

        // 播放被阻挡的动效
        private void PlayBlockedSound()
        {
            // Plays the panel's bump transition and shows com_ficker until its own transition
            // finishes, when OnFickerPlayed hides it.
            mainUI.ShowTransition.Play();
            mainUI.com_ficker.visible = true;
            mainUI.com_ficker.ShowTransition.Play(new ActionCallback(OnFickerPlayed));
        }


        //释放箭头阻挡检测经过的点位
        private void DestroyArrowOccupation(ArrowData arrow)
        {
            // 1. 获取当前箭头占用的点位
            if (!arrowOccupiedPoints.TryGetValue(arrow, out var occupiedPoints)) return;
            // 2. 清除这些点位的占用状态（标记为可通过）
            foreach (var (row, col) in occupiedPoints)
            {
                // Only the cells recorded for this arrow are cleared; a second call finds no
                // record and does nothing.
                if (row >= 0 && row < currentLevel.gridRows && col >= 0 && col < currentLevel.gridCols)
                {
                    placedPoints[row, col] = false; // 从true改为false
                }
            }
            // 3. 移除箭头的占用记录
            arrowOccupiedPoints.Remove(arrow);
        }

        /// <summary>
        /// 初始化棋盘占用数组
        /// </summary>
        private void MarkLevelPoints()
        {
            // Allocates a fresh all-false grid sized to the level and drops the per-arrow records,
            // so arrows must be marked again afterwards, which Test_Container does.
            if (currentLevel == null) return;
            // 1. 初始化棋盘占用数组
            int rows = currentLevel.gridRows;
            int cols = currentLevel.gridCols;
            placedPoints = new bool[rows, cols];
            // 初始化所有点位为未占用
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    placedPoints[r, c] = false;
                }
            }
            // 2. 清空箭头占点记录
            arrowOccupiedPoints.Clear();
        }

        /// <summary>
        /// Last path step, then defaultDir, then up; both the bounce and the fly-out take
        /// finalMoveDir from here.
        /// </summary>
        private string GetDirection(ArrowData arrow)
        {
            //  获取箭头运动方向
            if (arrow.path != null && arrow.path.Count > 0)
            {
                return arrow.path[arrow.path.Count - 1];
            }
            else if (!string.IsNullOrEmpty(arrow.defaultDir))
            {
                return arrow.defaultDir;
            }
            else
            {
                return "up";
            }
        }

        /// <summary>
        /// Directions in board space with y growing downward, so up is (0, -1); unknown strings
        /// also map to up.
        /// </summary>
        private Vector2 GetMoveDirection(string dir)
        {
            return dir switch
            {
                "up" => new Vector2(0, -1),
                "down" => new Vector2(0, 1),
                "left" => new Vector2(-1, 0),
                "right" => new Vector2(1, 0),
                _ => new Vector2(0, -1)
            };
        }

        //箭头运动是否超越的边界
        private bool IsOutOfBoundary(Vector2 pos, string moveDir)
        {
            // Checks only the axis of travel against the grid extent plus 200; e.g. with
            // boundary_xMax 400, a rightward arrow is out once x exceeds 600. An unknown direction
            // never counts as out.
            switch (moveDir)
            {
                case "right": return pos.x > boundary_xMax + extraMoveDistance;   // 用最外层终点判断是否飞出去了
                case "left": return pos.x < boundary_xMin - extraMoveDistance;
                case "down": return pos.y > boundary_yMax + extraMoveDistance;
                case "up": return pos.y < boundary_yMin - extraMoveDistance;
                default: return false;
            }
        }

        /// <summary>
        /// Runs only with the gift switch on. A first roll of 0–99 against rewardrate opens the
        /// result UI after 0.25 s with IsLevelSuccess false; with rewardrate 30, rolls 0–29 hit.
        /// Otherwise a second roll against Smallrewardsrate sends a flying currency-102 reward
        /// worth the exchange multiplier times the reward value, rounded to 2 decimals.
        /// </summary>
        private void ShowSmallReward()
        {
            // 未开启红包开关
            if (!GameHelper.IsGiftSwitch()) return;

            var isShow = false;

            // 按奖励概率展示红包结果
            var rate = ConfigManager.GetCommonConf().rewardrate;
            var scale = UnityEngine.Random.Range(0, 100);
            if (scale < rate)
            {
                isShow = true;
                var temp = GameHelper.GetRewardValue(1);
                var result = new LevelResult();
                result.IsWin = true;
                result.ch_number = temp[0];
                result.rate = (int)temp[1];
                result.IsLevelSuccess = false;
                result.IsH5Reward = false;
                result.boost_array = GameHelper.GetRewardBoost(1);
                DOVirtual.DelayedCall(0.25f, () =>
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Open, result);
                }, true);
            }

            if (!isShow)
            {


                // 其次展示小额奖励
                if (UnityEngine.Random.Range(0, 100) < ConfigManager.GetCommonConf().Smallrewardsrate)
                {
                    RewardCollection rewardGroup = new RewardCollection();

                    var startPos = new Vector2(mainUI.samll_point.x, mainUI.samll_point.y);


                    var panelpoint = GameHelper.GetUICenterPosition(mainUI.com_money.GetChild("text_gold"), false);
                    var value = GameHelper.GetRewardValue(0);
                    // 漂浮的钱 = 券 * 汇率
                    double num = System.Math.Round((double)(GameHelper.GetExchangeRateVo().Multi * value[0]), 2);
                    Debug.Log($"小额奖励：{value[0]} {num}");
                    // The reward flies from samll_point to a point 135 units up and left of the
                    // ticket label's center.
                    RewardEntry reward = new RewardEntry(102, (decimal)num, RewardSource.AdTask, 0)
                    {
                        startPosition = startPos,
                        endPosition = new Vector2(panelpoint.x - 135, panelpoint.y - 135)
                    };


                    rewardGroup.AddReward(reward);
                    rewardGroup.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewardGroup);
                }
            }
        }
        private Coroutine StartCoroutine(IEnumerator coro)
        {
            // A null enumerator starts nothing and returns null.
            if (coro == null) return null;
            Coroutine targetCoro = CoroutineHost.StartCoroutine(coro);
            // Started coroutines are recorded so that OnHide can stop them all.
            if (targetCoro != null) allArrowMoveCoros.Add(targetCoro);
            return targetCoro;
        }

        /// <summary>
        /// 清理物理点位
        /// </summary>
        private void ClearPhysicalPoints()
        {
            // Disposes grid points and every arrow's head and tiles; it needs currentLevel, so
            // OnHide and reset_game call it before the level is nulled or replaced.
            if (currentLevel == null || MoveContainer == null)
                return;
            //  移除所有网格点
            foreach (var gridPoint in m_gridPointViewList)
            {
                if (gridPoint == null) continue;
                MoveContainer.RemoveChild(gridPoint);
                gridPoint.Dispose();
            }
            m_gridPointViewList.Clear();
            // 清空所有箭头图形对象和轨迹点
            foreach (var arrow in currentLevel.arrows)
            {
                if (arrow.arrowObj != null)
                {
                    MoveContainer.RemoveChild(arrow.arrowObj);
                    arrow.arrowObj.Dispose();
                    arrow.arrowObj = null;
                }
                foreach (var pathPoint in arrow.lineUnits)
                {
                    MoveContainer.RemoveChild(pathPoint);
                    pathPoint.Dispose();
                }
                arrow.lineUnits.Clear();
            }
        }
        // 结算（isSuccess为是否通关）
        private void PassLevel(bool isSuccess)
        {
            // 停止所有箭头动画
            foreach (var arrow in currentLevel.arrows)
            {
                arrow.isMoving = false;
            }
            if (isSuccess)
            {
                // A win advances the saved level before the result UI opens 0.2 s later, ignoring
                // time scale; a loss sends IsWin false with the same reward lookup.
                GameHelper.SetLevel(GameHelper.GetLevel() + 1);
                var temp = GameHelper.GetRewardValue(2);
                var result = new LevelResult();
                result.IsWin = true;
                result.ch_number = temp[0];
                result.rate = (int)temp[1];
                result.IsLevelSuccess = true;
                result.IsH5Reward = false;
                result.boost_array = GameHelper.GetRewardBoost(2);
                DOVirtual.DelayedCall(0.2f, () =>
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Open, result);
                }, true);
            }
            else
            {
                {
                    var temp = GameHelper.GetRewardValue(2);
                    var result = new LevelResult();
                    result.IsWin = false;
                    result.ch_number = temp[0];
                    result.rate = (int)temp[1];
                    result.IsLevelSuccess = true;
                    result.IsH5Reward = false;
                    result.boost_array = GameHelper.GetRewardBoost(2);
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Open, result);
                    }, true);
                }
            }
        }

        // 重新开始本局
        private void reset_game(object a = null)
        {
            Debug.Log($"[ArrowGameUI] 重新开始本局  a:{a as bool?}");
            // A boxed true only refills hearts and returns, leaving the board and
            // countedBlockedArrows as they are, so arrows already charged stay free. Anything else
            // rebuilds the level: old views are disposed while currentLevel still refers to them,
            // then the same sequence as OnShow runs.
            if (a != null && (bool)a)
            {
                // 恢复生命值
                liveHeartCount = 3;
                // 更新UI显示
                for (int i = liveHeartCount; i > 0; i--)
                {
                    mainUI.HeartsPanel.GetChild($"xin_{i}").visible = true;
                }
                return;
            }
            ClearPhysicalPoints();
            LoadCurLevel();
            Init_MoveContainer();
            MarkLevelPoints();
            liveHeartCount = 3;
            countedBlockedArrows.Clear();
            arrowTotalCount = currentLevel.arrows.Count;
            // Sets the saved result level back to 1 on every full restart.
            GameData.ArrowResultLevel.Value = 1;
            InitializePlacedPoints();
        }

        #endregion
        #region 箭头提示逻辑
        // 提示箭头 - 显示并自动寻找可消除的箭头
        private void ShowArrowTips()
        {
            // Clears any previous hint, then picks at random among idle arrows whose head still
            // exists and that are not blocked. It calls CheckArrowBlocked directly, so looking for
            // a hint never costs a heart. The finger is placed 20 units up and left of the chosen
            // head.
            HideArrowTips();

            if (currentLevel == null || currentLevel.arrows == null || currentLevel.arrows.Count == 0)
            {
                Debug.Log("暂无可提示的箭头");
                return;
            }
            var canRemoveArrows = currentLevel.arrows.Where(arrow =>
            arrow != null &&
            arrow.arrowObj != null &&
            !arrow.isMoving &&
            !CheckArrowBlocked(arrow)).ToList();
            // 1. 验证是否有可直接消除的箭头
            if (canRemoveArrows.Count == 0)
            {
                Debug.Log("当前没有可直接消除的箭头，无法提示");
                return;
            }

            // 2. 随机选择一个可直接消除的箭头进行提示
            int randomIndex = UnityEngine.Random.Range(0, canRemoveArrows.Count);
            m_curSelectArrowData = canRemoveArrows[randomIndex];

            // 3. 计算提示手指的坐标
            float x = m_curSelectArrowData.arrowObj.x + tipOffset.x;
            float y = m_curSelectArrowData.arrowObj.y + tipOffset.y;

            // 4. 显示提示
            _FireworkView.SetPosition(x, y, 0);
            _FireworkView.visible = true;
        }

        // 隐藏提示箭头
        private void HideArrowTips()
        {
            // _FireworkView stays null until Test_Container has built the board, so the check lets
            // this run before that.
            if (_FireworkView != null) _FireworkView.visible = false;
            m_curSelectArrowData = null;
        }
        #endregion
    }
}
