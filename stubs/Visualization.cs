// Stand-in for the host framework's property grid attributes (torneTec.Visualization and
// torneTec.Visualization.PropertyGrid): help ids, localized names, descriptions and categories read
// from a named resource class of a named assembly, sort order, units and dependency markers.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace torneTec.Visualization
{
    /// <summary>Help topic of a property.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class HelpIDAttribute : Attribute
    {
        public HelpIDAttribute(int helpId)
        {
            HelpId = helpId;
        }

        public int HelpId { get; }
    }
}

namespace torneTec.Visualization.PropertyGrid
{
    /// <summary>Reads a string from the resources of the given class in the given assembly.</summary>
    internal static class ResourceLookup
    {
        public static string GetString(string name, string resourceClass, string assemblyName)
        {
            ResourceManager manager = new ResourceManager(resourceClass, Assembly.Load(assemblyName));
            return manager.GetString(name) ?? name;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizableDisplayNameAttribute()
        {
        }

        public LocalizableDisplayNameAttribute(string name, string resourceClass, string assemblyName)
        {
            StringResourceName = name;
            StringResourceClass = resourceClass;
            StringResourceAssemblyName = assemblyName;
        }

        public string StringResourceName { get; set; }
        public string StringResourceClass { get; set; }
        public string StringResourceAssemblyName { get; set; }

        public override string DisplayName
        {
            get { return ResourceLookup.GetString(StringResourceName, StringResourceClass, StringResourceAssemblyName); }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        public LocalizableDescriptionAttribute()
        {
        }

        public LocalizableDescriptionAttribute(string name, string resourceClass, string assemblyName)
        {
            StringResourceName = name;
            StringResourceClass = resourceClass;
            StringResourceAssemblyName = assemblyName;
        }

        public string StringResourceName { get; set; }
        public string StringResourceClass { get; set; }
        public string StringResourceAssemblyName { get; set; }

        public override string Description
        {
            get { return ResourceLookup.GetString(StringResourceName, StringResourceClass, StringResourceAssemblyName); }
        }
    }

    /// <summary>Category read from resources; the order places the category among the others.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizableCategoryAttribute : CategoryAttribute
    {
        private readonly string m_ResourceClass;
        private readonly string m_AssemblyName;

        public LocalizableCategoryAttribute(string name, string resourceClass, string assemblyName, int order)
            : base(name)
        {
            m_ResourceClass = resourceClass;
            m_AssemblyName = assemblyName;
            Order = order;
        }

        public int Order { get; }

        protected override string GetLocalizedString(string value)
        {
            return ResourceLookup.GetString(value, m_ResourceClass, m_AssemblyName);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class UnitAttribute : Attribute
    {
        public UnitAttribute(string unit)
        {
            Unit = unit;
        }

        public string Unit { get; }
    }

    /// <summary>The property is editable only while the named property has the given value.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DependencyInvokeBindingAttribute : Attribute
    {
        public DependencyInvokeBindingAttribute(string dependencyProperty, object dependencyValue)
        {
            DependencyProperty = dependencyProperty;
            DependencyValue = dependencyValue;
        }

        public string DependencyProperty { get; }
        public object DependencyValue { get; }
    }

    /// <summary>Marks a bool property that enables the properties bound to the same id.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DependencyMasterAttribute : Attribute
    {
        public DependencyMasterAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }

    /// <summary>The property is enabled while the master with this id has the given value.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DependencyBindingsAttribute : Attribute
    {
        public DependencyBindingsAttribute(string id, bool value)
        {
            Id = id;
            Value = value;
        }

        public string Id { get; }
        public bool Value { get; }
    }
}
