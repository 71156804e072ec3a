/// <summary>
/// Four delegate signatures; only LinkClickCallback and TweenCallback2 pass an argument.
/// </summary>
public delegate void ClickCallback();

public delegate void LinkClickCallback(LinkClickEvent context);

public delegate void CompleteCallback();

public delegate void TweenCallback2(ITweener tweener);
