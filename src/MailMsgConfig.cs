using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class GoldShopHost : ModuleBase
{
    /// <summary>
    /// Null outside the span between init and dispose; callers must check before use.
    /// </summary>
    public static GoldShopHost Instance { get; private set; }
    protected override void OnInit()
    {
        Instance = this; 

    }

    protected override void OnDispose()
    {
        Instance = null;

    }
}
public class GoldShopView : ModelBase
{
   
    protected override void OnBuildView()
    {
      

    }
    protected override void OnStartView()
    {
     

    }
}
