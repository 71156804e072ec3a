public class UnlockTipsView : ModelBase
    {
        protected override void OnBindUI()
        {
        }

        protected override void OnUnbindUI()
        {
        }
    }
