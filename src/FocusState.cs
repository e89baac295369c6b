/// <summary>
/// A tutorial step's state: its text still animating in (a tap shows it all), or waiting for the
/// tap that goes on.
/// </summary>
public enum FocusState
{
    FS_TEXTSKIP = 0,
    FS_NEXTSTEP,
}
