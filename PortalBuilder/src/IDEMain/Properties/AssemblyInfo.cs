using System.Reflection;

[assembly: AssemblyTitle("Portal Builder")]
[assembly: AssemblyProduct("Portal Builder")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyVersion("1.0.0.0")]
