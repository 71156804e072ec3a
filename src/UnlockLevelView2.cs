/// <summary>
/// Model whose load and unload hooks are empty, so it holds no data.
/// </summary>
public class UnlockLevelView2 : ModelBase
    {
        protected override void OnLoadModel()
        {
        }

        protected override void OnUnloadModel()
        {
        }
    }
