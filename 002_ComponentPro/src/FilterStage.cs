/// <summary>
/// Five stages with implicit values 0 to 4; None is the default.
/// </summary>
internal enum FilterStage {
    None,
    Started,
    Reading,
    Writing,
    Finished,
}
