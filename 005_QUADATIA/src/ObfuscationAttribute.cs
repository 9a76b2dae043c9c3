using System;

/// <summary>
/// Specifies whether .NET dotfuscator should rename specific types or their members
/// </summary>
[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct
    | AttributeTargets.Enum | AttributeTargets.Method
    | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event
    | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    /// <summary>
    /// If true, it applies the specified rule to each member of this type
    /// </summary>
    public bool ApplyToMembers
    {
        get
        {
            return this.m_applyToMembers;
        }
        set
        {
            this.m_applyToMembers = value;
        }
    }

    /// <summary>
    /// If true, it excludes the specified type or member from the obfuscation. 
    /// </summary>
    public bool Exclude
    {
        get
        {
            return this.m_exclude;
        }
        set
        {
            this.m_exclude = value;
        }
    }

    /// <summary>
    /// Indicates a specific feature of the post-build tool you want to use
    /// </summary>
    public string Feature
    {
        get
        {
            return this.m_feature;
        }
        set
        {
            this.m_feature = value;
        }
    }

    /// <summary>
    /// If true, it tells Dotfuscator Community Edition to remove the attribute when renaming completes
    /// </summary>
    public bool StripAfterObfuscation
    {
        get
        {
            return this.m_strip;
        }
        set
        {
            this.m_strip = value;
        }
    }

    /// <summary>
    /// Defaults when only the attribute is applied: it covers members, the target is excluded,
    /// Feature is "all", and it is stripped afterwards by the post-build tool. Several may be
    /// stacked on one target, and subclasses do not inherit them.
    /// </summary>
    private bool m_applyToMembers = true;

    private bool m_exclude = true;

    private string m_feature = "all";

    private bool m_strip = true;
}
