public class UnlockLevelView2 : ModelBase
    {
        protected override void OnBindUI()
        {
        }

        protected override void OnUnbindUI()
        {
        }
    }
