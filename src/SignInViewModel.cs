/// <summary>Model: attendance model.</summary>
public class SignInViewModel : ModelBase
{
    protected override void OnModelLoad()
    {
    }

    protected override void OnModelSave()
    {
    }
}
