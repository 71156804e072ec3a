using GartaZa;

public class PassUnlockManager : ModuleBase
{
    public static PassUnlockManager Instance { get; private set; }

    protected override void OnCreate()
    {
        // Instance is null before OnCreate and after OnDestroy.
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }
}
