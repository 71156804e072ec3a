using ssj;
using GartaZa;

/// <summary>
/// Exposes itself through Instance from OnInit until OnDispose.
/// </summary>
public class AuxPanelHost : ModuleBase
{
	private AuxPanelView mModel;
	public static AuxPanelHost Instance { get; private set; }
	protected override void OnInit()
	{
		Instance = this;
	}
	protected override void OnDispose()
	{
		Instance = null;
	}
	protected override void UnregisterListeners()
	{
	}
	protected override void OnStart()
	{
	}
	protected override void RegisterListeners()
	{
	}
	protected override void OnStop()
	{
	}
}

public class AuxPanelView : ModelBase
{
	protected override void OnTick()
	{
	}
	protected override void OnLateTick()
	{
	}
	protected override void OnPause()
	{
	}
	protected override void OnResume()
	{
	}
}
