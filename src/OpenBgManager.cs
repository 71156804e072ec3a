using GartaZa;

public class OpenBgManager : ModuleBase
{
    public static OpenBgManager Instance { get; private set; }
    private OpenBgModel _model;

    protected override void OnCreate()
    {
        // Instance stays valid only between OnCreate and OnDestroy.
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
