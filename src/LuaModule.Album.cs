using UnityEngine;



public class AlbumDetailInstanceHolder : ModuleBase
{
    public static AlbumDetailInstanceHolder Instance { get; private set; }

    private AlbumDetailPageLogic _module;

    protected override void OnInit()
    {
        // Instance stays null until OnInit runs, and again after OnUninit.
        Instance = this;
    }

    protected override void OnUninit()
    {
        Instance = null;
    }
}
