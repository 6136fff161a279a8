using System;

namespace MILATIA.Configuration
{
    /// <summary>
    /// Marks a class whose configured properties ManagedConfiguration saves and loads as a nested element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigureClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property for ManagedConfiguration; only ConfigMode Write (the default) and ReadWrite are persisted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ConfigurePropertyAttribute : Attribute
    {
        public ConfigurePropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public EConfigMode ConfigMode { get; set; }
    }
}
