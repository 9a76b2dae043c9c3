/*
 * Declares a sealed attribute in the global namespace that carries a feature string and three
 * flags. All four can be set by named arguments and read back through plain properties.
 */
using System;
using QUADATIA.UI;

/// <summary>
/// May be placed several times on the same target and is not inherited by derived types. The
/// allowed targets include assemblies, types, members and parameters.
/// </summary>
[AttributeUsageAttribute(AttributeTargets.Assembly |
    AttributeTargets.Class |
    AttributeTargets.Delegate |
    AttributeTargets.Enum |
    AttributeTargets.Interface |
    AttributeTargets.Event |
    AttributeTargets.Field |
    AttributeTargets.Method |
    AttributeTargets.Property |
    AttributeTargets.Parameter |
    AttributeTargets.Struct, AllowMultiple=true, Inherited=false)]
public sealed class ObfuscationAttribute : Attribute
{
    /// <summary>
    /// The default feature text is read from the localized string table when each attribute
    /// instance is created.
    /// </summary>
    private string m_feature = Lang.GetUIText(3824);

    /// <summary>
    /// All three flags default to true, so applying the attribute with no arguments leaves each of
    /// them set.
    /// </summary>
    private bool m_applyToMembers = true;

    private bool m_exclude = true;

    private bool m_strip = true;

    public string Feature 
    {
        get
        {
            string result = this.m_feature;
            return result;
        }
        set
        {
            this.m_feature = value;
        }
    }

    public bool ApplyToMembers 
    {
        get
        {
            bool result = this.m_applyToMembers;
            return result;
        }
        set
        {
            this.m_applyToMembers = value;
        }
    }

    public bool Exclude 
    {
        get
        {
            bool result = this.m_exclude;
            return result;
        }
        set
        {
            this.m_exclude = value;
        }

    }

    public bool StripAfterObfuscation 
    {
        get
        {
            bool result = this.m_strip;
            return result;
        }
        set
        {
            this.m_strip = value;
        }
    }
}
