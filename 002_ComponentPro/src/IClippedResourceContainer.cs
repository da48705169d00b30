/// <summary>
/// Resource container that also exposes a read-only Clip rectangle from ComponentPro.Drawing.
/// </summary>
internal interface IClippedResourceContainer : IResourceContainer {
    ComponentPro.Drawing.Rect Clip {
        get;
    }
}
