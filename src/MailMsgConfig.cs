/*
 * Pairs a host module that exposes itself through the static Instance while its UI is bound with a
 * view model whose load and unload hooks are empty.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class GoldShopHost : ModuleBase
{
    public static GoldShopHost Instance { get; private set; }
    protected override void OnBindUI()
    {
        Instance = this; 

    }

    protected override void OnUnbindUI()
    {
        Instance = null;

    }
}
public class GoldShopView : ModelBase
{
   
    protected override void OnLoadModel()
    {
      

    }
    protected override void OnUnloadModel()
    {
     

    }
}
