/// <summary>
/// Sends the saved player data (DataManager's JSON and its version) to the server.
/// </summary>
public static class CloudDataSaver
{
    public static void UpdateData(string json, long version, bool onQuit) => GameServerApi.UploadPlayerDataUpdate(version, json);
}
