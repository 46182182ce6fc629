using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリの情報
// The title names the startup mutex and the IPC ports (Program.AppName).
[assembly: AssemblyTitle("EvvoDex.Template")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("EvvoDex")]
[assembly: AssemblyProduct("EvvoDex Template")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.3.3.0")]
[assembly: AssemblyFileVersion("1.3.3.0")]

// The tests reach Program, Settings and Resources, which are internal.
[assembly: InternalsVisibleTo("EvvoDex.Template.Tests")]
