using System.Reflection;
using System.Security;

[assembly: AssemblyVersion("1.1.1.5")]
[assembly: AssemblyBuildDate("2016-11-28T07:32:35.1951393Z")]
[assembly: SecurityRules(SecurityRuleSet.Level1)]
