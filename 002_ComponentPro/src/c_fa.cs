/// <summary>
/// Base for loadable document objects, keeping a table from names to typed property holders.
/// Subclass constructors create holders through the protected factory methods, which register each
/// one under its descriptor name, so the table must be filled before any load call. Loading walks a
/// c_id dictionary, pushes each entry whose key has a holder into that holder, ignores the other
/// entries, and then marks the object loaded. Loading from a c_sj also records its object and
/// generation numbers in a c_hz reference. Equals and GetHashCode follow that reference, and
/// c_ec83485d builds a new c_id from attributed public properties by reflection.
/// </summary>
internal class c_fa
{
    /// <summary>
    /// All aliases of a multi-name descriptor point at the same holder, and a later registration
    /// under an existing name replaces the earlier one.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, c_hc> properties;

    private readonly c_ip contentManager;

    private c_hz reference;

    private bool isLoaded;

    public c_fa(c_ip contentManager)
    {
        this.contentManager = contentManager;
        properties = new System.Collections.Generic.Dictionary<string, c_hc>();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ip get_ContentManager()
    {
        return contentManager;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_hz get_Reference()
    {
        return reference;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Reference(c_hz value)
    {
        reference = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool get_IsLoaded()
    {
        return isLoaded;
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void set_IsLoaded(bool value)
    {
        isLoaded = value;
    }

    public void c_19c1ef09()
    {
        get_ContentManager().c_82f183b<c_fa>(this);
    }

    /// <summary>
    /// Keys with no registered holder are skipped silently, and the loaded flag is set even when no
    /// key matched or the dictionary was empty.
    /// </summary>
    public void c_19c1ef09(c_id dictionary)
    {
        using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> entries = dictionary.c_b44b7b6a())
        {
            while (entries.MoveNext())
            {
                System.Collections.Generic.KeyValuePair<string, object> entry = entries.Current;
                if (properties.TryGetValue(entry.Key, out c_hc property))
                {
                    property.c_68a4bc57(entry.Value);
                }
            }
        }

        set_IsLoaded(true);
    }

    /// <summary>
    /// The reference is created only on the first call, so loading again from another c_sj keeps
    /// the original numbers. A value that is not a c_id sets the reference and loads nothing.
    /// </summary>
    public virtual void c_19c1ef09(c_sj obj)
    {
        if (get_Reference() == null)
        {
            c_hz newReference = new c_hz();
            newReference.set_GenerationNumber(obj.get_GenerationNumber());
            newReference.set_ObjectNumber(obj.get_ObjectNumber());
            set_Reference(newReference);
        }

        if (obj.get_Value() is c_id)
        {
            c_19c1ef09(obj.get_Value() as c_id);
        }
    }

    public c_id c_ec83485d()
    {
        c_id dictionary = new c_id(get_ContentManager());
        // Only public properties of the runtime type that carry a c_hg attribute and currently
        // hold a c_fa are written. Null or non-c_fa values are left out, and an empty attribute
        // name falls back to the property name.
        foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
        {
            if (System.Linq.Enumerable.FirstOrDefault<object>(property.GetCustomAttributes(typeof(c_hg), false)) is c_hg attribute)
            {
                if (property.GetValue(this, null) is c_fa value)
                {
                    string key = string.IsNullOrEmpty(attribute.Name) ? property.Name : attribute.Name;
                    dictionary.set_Item(key, value);
                }
            }
        }

        return dictionary;
    }

    public override bool Equals(object obj)
    {
        c_fa other = obj as c_fa;
        if (other == null)
        {
            return false;
        }

        // Equality depends only on the reference, or object identity without one, not on loaded property values.
        return get_Reference() == null ? ReferenceEquals(this, other) : get_Reference() == other.get_Reference();
    }

    /// <summary>
    /// Matches Equals: an object with a reference hashes by it and any other object hashes by
    /// identity, so assigning a reference changes the hash of an object already stored in a hashed
    /// collection.
    /// </summary>
    public override int GetHashCode()
    {
        if (get_Reference() != null)
        {
            return get_Reference().GetHashCode();
        }

        return base.GetHashCode();
    }

    /// <summary>
    /// Each factory overload builds a holder bound to this object's content manager, registers it
    /// so dictionary loading can fill it, and returns it for the subclass to keep in a field.
    /// </summary>
    protected c_hd<T> c_3b47f1bf<T>(c_hh descriptor) where T : c_fa
    {
        c_hd<T> property = new c_hd<T>(get_ContentManager(), descriptor);
        RegisterProperty(property);
        return property;
    }

    protected c_hd<T> c_3b47f1bf<T>(c_hh descriptor, T defaultValue) where T : c_fa
    {
        c_hd<T> property = new c_hd<T>(get_ContentManager(), descriptor, defaultValue);
        RegisterProperty(property);
        return property;
    }

    protected c_hd<T> c_c97d065a<T>(c_hh descriptor, c_fc converter) where T : c_fa
    {
        c_hd<T> property = new c_hd<T>(get_ContentManager(), descriptor, converter);
        RegisterProperty(property);
        return property;
    }

    protected c_hd<T> c_3b47f1bf<T>(c_hh descriptor, T defaultValue, c_fc converter) where T : c_fa
    {
        c_hd<T> property = new c_hd<T>(get_ContentManager(), descriptor, defaultValue, converter);
        RegisterProperty(property);
        return property;
    }

    protected c_he<T> c_289ccf4d<T>(c_hh descriptor) where T : c_fa
    {
        c_he<T> property = new c_he<T>(get_ContentManager(), descriptor);
        RegisterProperty(property);
        return property;
    }

    protected c_he<T> c_289ccf4d<T>(c_hh descriptor, T defaultValue) where T : c_fa
    {
        c_he<T> property = new c_he<T>(get_ContentManager(), descriptor, defaultValue);
        RegisterProperty(property);
        return property;
    }

    protected c_he<T> c_77d66aad<T>(c_hh descriptor, c_fc converter) where T : c_fa
    {
        c_he<T> property = new c_he<T>(get_ContentManager(), descriptor, converter);
        RegisterProperty(property);
        return property;
    }

    protected c_he<T> c_289ccf4d<T>(c_hh descriptor, T defaultValue, c_fc converter) where T : c_fa
    {
        c_he<T> property = new c_he<T>(get_ContentManager(), descriptor, defaultValue, converter);
        RegisterProperty(property);
        return property;
    }

    private void RegisterProperty(string name, c_hc property)
    {
        properties[name] = property;
    }

    /// <summary>
    /// A multi-property descriptor name is split on '|', so "A|B" registers one holder under both
    /// "A" and "B". Any other descriptor is registered under its full name as is.
    /// </summary>
    private void RegisterProperty(c_hc property)
    {
        if (property.Descriptor.IsMultipleProperties)
        {
            foreach (string name in property.Descriptor.Name.Split('|'))
            {
                RegisterProperty(name, property);
            }

            return;
        }

        RegisterProperty(property.Descriptor.Name, property);
    }
}
