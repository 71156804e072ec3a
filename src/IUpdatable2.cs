/// <summary>
/// Contract that pairs a TaskHandle property with Update and Dispose methods.
/// </summary>
public interface IUpdatable2
{
    TaskHandle Handle { get; set; }

    void Update();

    void Dispose();
}
