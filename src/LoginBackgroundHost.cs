/*
 * Publishes LoginBackgroundHost through the static Instance from bind until unbind.
 * LoginBackgroundView has only empty load and unload hooks.
 */
using GartaZa;

public class LoginBackgroundHost : ModuleBase
{
	private LoginBackgroundView mModel;
	public static LoginBackgroundHost Instance { get; private set; }
	protected override void OnBindUI()
	{
		Instance = this;
	}
	protected override void OnUnbindUI()
	{
		Instance = null;
	}
}

public class LoginBackgroundView : ModelBase
{
	protected override void OnLoadModel()
	{
	}
	protected override void OnUnloadModel()
	{
	}
}
