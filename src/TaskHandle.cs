// The handle of a scheduled update task (IUpdatable2.Handle).
public class TaskHandle
{
}

// The handle of a running download request (LevelAlbumPanel).
public class RequestHandle
{
}
