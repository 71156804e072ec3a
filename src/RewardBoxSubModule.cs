/// <summary>
/// Model whose load and unload hooks are empty; it declares no fields.
/// </summary>
public class RewardBoxSubModule:ModelBase
{
    public RewardBoxSubModule()
    {
    }

    protected override void OnLoadModel()
    {        
        
    }

    protected override void OnUnloadModel()
    {
        
    }
}
