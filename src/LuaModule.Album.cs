using UnityEngine;



public class AlbumDetailInstanceHolder : ModuleBase
{
    public static AlbumDetailInstanceHolder Instance { get; private set; }

    private AlbumDetailPageLogic _module;

    protected override void OnBindUI()
    {
        // Instance stays null until OnBindUI runs, and again after OnUnbindUI.
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
