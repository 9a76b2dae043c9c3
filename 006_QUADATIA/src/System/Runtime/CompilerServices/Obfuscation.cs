/*
 * Declares two attribute classes that hold settings and run no logic: a parameterless marker in
 * System.Runtime.CompilerServices, and a settings attribute declared outside any namespace.
 */
using System;
using System.Reflection;

namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
        public SuppressIldasmAttribute() { }
    }
}

// 指示要混淆的程序元素。无此属性的元素不会被混淆
[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    /// <summary>
    /// All three flags default to true and Feature defaults to "all". Each property is a plain
    /// get/set with no validation. AllowMultiple lets one element carry several instances, and
    /// Inherited = false keeps them from passing to derived types.
    /// </summary>
    private bool m_exclude = true;
    private bool m_applyToMembers = true;
    private bool m_strip = true;
    private string m_feature = "all";

    // 混淆功能的名称。如果为空字符串，则意味着应用所有默认的混淆功能
    public string Feature
    {
        get { return m_feature; }
        set { m_feature = value; }
    }

    // 如果应用特性的程序元素是一个类型或模块，且该功能支持它的话，
    // 则这个布尔指示混淆是否应应用于元素的成员。默认值是 true
    public bool ApplyToMembers
    {
        get { return m_applyToMembers; }
        set { m_applyToMembers = value; }
    }

    // 指示是否应在其上放置特性的程序元素上禁止混淆。默认值是 true
    public bool Exclude
    {
        get { return m_exclude; }
        set { m_exclude = value; }
    }

    // 指示特性是否应被去处，或产品特性是否对混淆工具可见。默认值是 true
    public bool StripAfterObfuscation
    {
        get { return m_strip; }
        set { m_strip = value; }
    }
}
