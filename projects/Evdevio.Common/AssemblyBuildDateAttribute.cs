using System;

/// <summary>
/// The build time of an assembly, written into its AssemblyInfo (ISO 8601, UTC).
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public sealed class AssemblyBuildDateAttribute : Attribute
{
    public DateTime BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string buildDate)
    {
        this.BuildDate = DateTime.Parse(buildDate, null, System.Globalization.DateTimeStyles.RoundtripKind);
    }
}
