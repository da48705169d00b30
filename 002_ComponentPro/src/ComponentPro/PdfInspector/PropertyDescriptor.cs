/*
 * Holds a property's name, a state value and three flags (required, inheritable, made of multiple
 * properties), each read and written through a plain property that stores the value unchanged.
 * Callers fill it through a constructor or the setters in any order.
 */
using PropertyState = c_hi;
namespace ComponentPro.PdfInspector;

/// <summary>
/// Describes a named property and whether it is required,
/// inheritable or made of multiple properties.
/// </summary>
internal class PropertyDescriptor
{
    private string name;
    private bool multipleProperties;
    private PropertyState state;
    private bool required;
    private bool inheritable;

    /// <summary>
    /// Leaves every field at its default: a null name, all flags false and the default value of the
    /// state type.
    /// </summary>
    public PropertyDescriptor()
    {
    }

    public PropertyDescriptor(string name) 
    {
        Name = name;
    }

    /// <summary>
    /// Chains to the name constructor, so the name is set first and then the required flag.
    /// </summary>
    public PropertyDescriptor(string name, bool required) : this(name) 
    {
        IsRequired = required;
    }

    public string Name
    {
        get
        {
            return name;
        }
        // Accepts any value, including null or empty, with no check.
        set
        {
            name = value;
        }
    }

    /// <summary>
    /// No setter here changes any other field, so each flag must be set on its own.
    /// </summary>
    public bool IsMultipleProperties
    {
        get
        {
            return multipleProperties;
        }
        set
        {
            multipleProperties = value;
        }
    }

    public PropertyState State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }

    public bool IsRequired
    {
        get
        {
            return required;
        }
        set
        {
            required = value;
        }
    }

    public bool IsInheritable
    {
        get
        {
            return inheritable;
        }
        set
        {
            inheritable = value;
        }
    }
}
