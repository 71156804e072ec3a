/// <summary>
/// Module that exposes itself through the static Instance between OnBindUI and OnUnbindUI. Its
/// event and view-data hooks are empty, so it registers no listeners and keeps no view data up to
/// date.
/// </summary>
public class WheelHost : ModuleBase
    {
        protected override void OnBindUI()
        {
            Instance = this;
        }

        protected override void OnUnbindUI()
        {
            Instance = null;
        }
        private WheelView2 m_vData;
        public static WheelHost Instance {get;private set;}
        protected override void RegisterEvents()
        {
        }
        protected override void UnregisterEvents()
        {
        }
        protected override void OnRefreshViewData()
        {
        }

        protected override void OnReleaseViewData()
        {
        }
    }
