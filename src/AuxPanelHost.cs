/*
 * Publishes AuxPanelHost through the static Instance from bind until unbind. Its event and
 * view-data hooks, and every AuxPanelView model hook, are empty.
 */
using GartaZa;

/// <summary>
/// Exposes itself through Instance from OnBindUI until OnUnbindUI.
/// </summary>
public class AuxPanelHost : ModuleBase
{
	private AuxPanelView mModel;
	/// <summary>
	/// Null before bind and after unbind, so callers must check it before use.
	/// </summary>
	public static AuxPanelHost Instance { get; private set; }
	protected override void OnBindUI()
	{
		Instance = this;
	}
	protected override void OnUnbindUI()
	{
		Instance = null;
	}
	protected override void UnregisterEvents()
	{
	}
	protected override void OnRefreshViewData()
	{
	}
	protected override void RegisterEvents()
	{
	}
	protected override void OnReleaseViewData()
	{
	}
}

public class AuxPanelView : ModelBase
{
	protected override void OnLoadModel()
	{
	}
	protected override void OnUnloadModel()
	{
	}
	protected override void OnDisposeModel()
	{
	}
	protected override void OnInitModel()
	{
	}
}
