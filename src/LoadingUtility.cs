public static class LoadingUtility
{
    // Lets the loading screen finish and close (LoadingController).
    public static void HideLoadingUI(bool immediately) => EventDispatcher<AppEventGroup, uint, object>.Instance.Dispatch(GameEventIds.UI_HideLoadingUI, immediately);
}
