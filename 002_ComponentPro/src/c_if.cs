/*
 * Contract for nodes of an element tree: each has stacking order, clip, transform, size, bounds
 * and a VisualKind, and may hold child nodes of the same interface.
 */
using System.Collections.Generic;
using ComponentPro.Drawing;

internal interface IVisualElement {
    int ZIndex {
        get;
        set;
    }

    c_en Clip {
        get;
        set;
    }

    bool HasChildren {
        get;
    }

    c_b TransformMatrix {
        get;
        set;
    }

    Size Size {
        get;
        set;
    }

    Rect BoundingRect {
        get;
        set;
    }

    VisualKind Type {
        get;
    }

    IEnumerable<IVisualElement> Children {
        get;
    }

    /// <summary>
    /// GetBounds takes a value of the same type as TransformMatrix, so bounds can be asked for
    /// under a transform other than the stored one.
    /// </summary>
    Rect GetBounds(c_b transform);
    IVisualElement Clone();
}

/// <summary>
/// Element kinds numbered 0 to 5; Path is 0 and therefore the default.
/// </summary>
internal enum VisualKind {
    Path = 0,
    Text = 1,
    Image = 2,
    Group = 3,
    Form = 4,
    Shading = 5,
}
