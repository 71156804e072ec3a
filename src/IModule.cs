/// <summary>
/// A manager that ManagerHub drives: Init on all, then StartUp on all; DisposeBefore on all, then
/// Dispose on all.
/// </summary>
public interface IModule
{
    void Init();
    void StartUp();
    void DisposeBefore();
    void Dispose();
}
