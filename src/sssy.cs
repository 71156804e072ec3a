/// <summary>
/// Declares shared contracts and enums with no logic of their own. They cover tween listener
/// callbacks, an updatable with an ordering key and before-update, update and reload hooks, and
/// enums for tweenable properties, resource and object kinds, alignment, sizing, scrolling, lists,
/// buttons, gears, fills, sides, corners, edges and focus. They also cover a transition player with
/// playing, loop, duration and pause state, and two layered color-holder interfaces.
/// </summary>
public interface ITweenListener
{
    void OnTweenStart(ITweener tweener);

    void OnTweenUpdate(ITweener tweener);

    void OnTweenComplete(ITweener tweener);
}

/// <summary>
/// Enum members take the values 0 upward in declaration order, so inserting or moving one changes
/// the number behind every later member.
/// </summary>
public enum TweenProperty
{
    None,
    X,
    Y,
    Z,
    XY,
    Position,
    Width,
    Height,
    Size,
    ScaleX,
    ScaleY,
    Scale,
    Rotation,
    RotationX,
    RotationY,
    Alpha,
    Progress
}

/// <summary>
/// UpdateOrder is a read-only int for callers that order updatables. EM_Update receives an
/// UpdateContext for each update.
/// </summary>
public interface IUpdatable
{
    int UpdateOrder { get; }

    void EM_BeforeUpdate();

    void EM_Update(UpdateContext context);

    void EM_Reload();
}

public enum ResourceType
{
    Image,
    MovieClip,
    Sound,
    Component,
    Atlas,
    Font,
    Swf,
    Misc,
    Unknown,
    Spine,
    DragoneBones
}

public enum ObjectType
{
    Image,
    MovieClip,
    Swf,
    Graph,
    Loader,
    Group,
    Text,
    RichText,
    InputText,
    Component,
    List,
    Label,
    Button,
    ComboBox,
    ProgressBar,
    Slider,
    ScrollBar,
    Tree,
    Loader3D
}

public enum TextAlignment
{
    Left,
    Center,
    Right
}

public enum VerticalAlignment
{
    Top,
    Middle,
    Bottom
}

public enum ScrollBarVisibility
{
    Visible,
    Hidden,
    Scroll
}

public enum AspectScaleMode
{
    None,
    Scale,
    ScaleMatchHeight,
    ScaleMatchWidth,
    ScaleFree,
    ScaleNoBorder
}

public enum SizeAxis
{
    None,
    Both,
    Height,
    Shrink,
    Ellipsis
}

public enum ScrollDirection
{
    Horizontal,
    Vertical,
    Both
}

public enum OverflowPolicy
{
    Default,
    Visible,
    Auto,
    Hidden
}

/// <summary>
/// Dimension has 25 members. Size comes last, after the Ext pairs, so adding members anywhere
/// before it shifts its value.
/// </summary>
public enum Dimension
{
    Left_Left,
    Left_Center,
    Left_Right,
    Center_Center,
    Right_Left,
    Right_Center,
    Right_Right,
    Top_Top,
    Top_Middle,
    Top_Bottom,
    Middle_Middle,
    Bottom_Top,
    Bottom_Middle,
    Bottom_Bottom,
    Width,
    Height,
    LeftExt_Left,
    LeftExt_Right,
    RightExt_Left,
    RightExt_Right,
    TopExt_Top,
    TopExt_Bottom,
    BottomExt_Top,
    BottomExt_Bottom,
    Size
}

public enum ListLayoutType
{
    SingleColumn,
    SingleRow,
    FlowHorizontal,
    FlowVertical,
    Pagination
}

public enum ListSelectionMode
{
    Single,
    Multiple,
    Multiple_SingleClick,
    None
}

public enum ProgressTitleType
{
    Percent,
    ValueAndMax,
    Value,
    Max
}

public enum ButtonMode
{
    Common,
    Check,
    Radio
}

public enum GearType
{
    XY,
    Size,
    Scale,
    Pivot,
    Alpha,
    Rotation,
    Color,
    Animation,
    Visible,
    Sound,
    Transition,
    Shake,
    ColorFilter,
    Skew,
    Text,
    Icon,
    Unknown
}

public enum FlipDirection
{
    None,
    Horizontal,
    Vertical
}

public enum FontMetric
{
    Ascent,
    Descent,
    Arch
}

public enum PopupDirection
{
    Auto,
    Up,
    Down
}

public enum AutoSizeMode
{
    None,
    Horizontal,
    Vertical,
    Both
}

public enum FillType
{
    None,
    Horizontal,
    Vertical,
    Radial90,
    Radial180,
    Radial360
}

public enum HorizontalSide
{
    Left,
    Right
}

public enum VerticalSide
{
    Top,
    Bottom
}

public enum Corner
{
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight
}

/// <summary>
/// EdgeA and EdgeB list the same four names in the same order, but they are distinct types and need
/// an explicit cast to convert.
/// </summary>
public enum EdgeA
{
    Top,
    Bottom,
    Left,
    Right
}

public enum EdgeB
{
    Top,
    Bottom,
    Left,
    Right
}

public enum FocusMode
{
    NotFocusable,
    Focusable,
    NavigationBase
}




/// <summary>
/// Every property has a setter, so implementers must accept outside writes to the playing, loop,
/// duration and pause state. Advance takes a time value as a float.
/// </summary>
public interface ITransitionPlayer
{
    bool IsPlaying { get; set; }
    int LoopCount { get; set; }
    float Duration { get; set; }
    bool IsPaused { get; set; }
    void Advance(float time);
}

public interface IColorHolder
{
    UnityEngine.Color HoverColor { get; set; }
}



/// <summary>
/// Anything holding an IColorExtended also exposes HoverColor through IColorHolder.
/// </summary>
public interface IColorExtended : IColorHolder
{
    UnityEngine.Color PressedColor { get; set; }
}
