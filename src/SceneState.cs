using GartaZa;

/// <summary>
/// One scene of the game. Enter runs OnEnter, then asks SceneSwitchManager for the scene SceneKey
/// and runs OnSceneSwitched once it is there; Leave runs OnLeave.
/// </summary>
public abstract class SceneState
{
    public abstract int SceneKey { get; }

    public void Enter(object userData = null)
    {
        OnEnter();
        SceneSwitchManager.Instance.SwitchInitialScene(SceneKey, OnSceneSwitched, userData);
    }

    public void Leave()
    {
        OnLeave();
    }

    protected virtual void OnEnter()
    {
    }

    protected virtual void OnLeave()
    {
    }

    protected virtual void OnSceneSwitched(object userData = null)
    {
    }

    public virtual void Dispose()
    {
    }
}
