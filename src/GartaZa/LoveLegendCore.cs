namespace GartaZa
{
    public class LoveLegendCore : SingletonUnity<LoveLegendCore> { }
}
