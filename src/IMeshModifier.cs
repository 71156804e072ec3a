/// <summary>
/// Single callback contract that hands implementers a MeshBuilder during mesh population.
/// </summary>
public interface IMeshModifier
{
    void OnPopulateMesh(MeshBuilder builder);
}
