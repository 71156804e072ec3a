/// <summary>
/// On login the player's data saved on the server (play_data) becomes the local data, and local
/// saves are sent back to the server from then on (GameData.InitPreferences).
/// </summary>
public class PreferencesDataReadyCtrl : ModuleBase
{
    protected override void RegisterEvents() => adEventBus.AddListener(GameEvents.Login_Succeed, OnLoginSucceed);

    protected override void UnregisterEvents() => adEventBus.RemoveListener(GameEvents.Login_Succeed, OnLoginSucceed);

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    private void OnLoginSucceed(object data) => GameData.InitPreferences((data as PlayerLoginData)?.PlayData);
}
