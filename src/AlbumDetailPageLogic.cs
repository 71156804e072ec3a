/*
 * Model for the album detail page; its load and unload hooks are empty.
 */
using UnityEngine;

public class AlbumDetailPageLogic : ModelBase
{
    protected override void OnLoadModel()
    {

    }

    protected override void OnUnloadModel()
    {

    }
}
