/// <summary>
/// Model whose load and unload hooks are empty, so it keeps no state.
/// </summary>
public class UnlockTipsView : ModelBase
    {
        protected override void OnLoadModel()
        {
        }

        protected override void OnUnloadModel()
        {
        }
    }
