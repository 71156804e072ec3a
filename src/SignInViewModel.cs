/// <summary>Model: attendance model.</summary>
public class SignInViewModel : ModelBase
{
    /// <summary>
    /// Loading and unloading this model do nothing.
    /// </summary>
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
