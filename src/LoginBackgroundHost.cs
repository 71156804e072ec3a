using ssj;
using GartaZa;

/// <summary>
/// Exposes itself through Instance while initialised.
/// </summary>
public class LoginBackgroundHost : ModuleBase
{
	private LoginBackgroundView mModel;
	public static LoginBackgroundHost Instance { get; private set; }
	protected override void OnInit()
	{
		Instance = this;
	}
	protected override void OnDispose()
	{
		Instance = null;
	}
}

public class LoginBackgroundView : ModelBase
{
	protected override void OnTick()
	{
	}
	protected override void OnLateTick()
	{
	}
}
