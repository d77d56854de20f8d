/*
 * Holds one named value with a declared type. The key is fixed at construction, while the type and
 * value can be changed later and are not checked against each other.
 */
using System;

public class DataPacketProperty
{
    private string _key;
    private Type _type;
    private object _value;

    /// <summary>
    /// Leaves the value null until it is set.
    /// </summary>
    public DataPacketProperty(string key, Type type) : this(key, type, null) { }

    public DataPacketProperty(string key, Type type, object value)
    {
        _key = key;
        _type = type;
        _value = value;
    }

    public string Key
    {
        get { return _key; }
    }

    public Type Type
    {
        get { return _type; }
        set { _type = value; }
    }

    public object Value
    {
        get { return _value; }
        set { _value = value; }
    }
}
