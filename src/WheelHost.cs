public class WheelHost : ModuleBase
    {
        protected override void OnEnter()
        {
            Instance = this;
        }

        protected override void OnExit()
        {
            Instance = null;
        }
        private WheelView2 m_vData;
        public static WheelHost Instance {get;private set;}
        protected override void RegisterMessages()
        {
        }
        protected override void UnregisterMessages()
        {
        }
        protected override void OnShown()
        {
        }

        protected override void OnHidden()
        {
        }
    }
