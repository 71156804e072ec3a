using GartaZa;

public class OpenGameManager : ModuleBase
{
    public static OpenGameManager Instance { get; private set; }
    private SharedUiModel _model;

    protected override void OnCreate()
    {
        // Instance is valid only between OnCreate and OnDestroy.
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
