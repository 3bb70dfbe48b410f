using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Kontroler")]
[assembly: AssemblyDescription("Rejestr dokumentów zakupu, płatności i przelewów")]
[assembly: AssemblyCompany("Alnenia Software")]
[assembly: AssemblyProduct("Kontroler")]
[assembly: AssemblyCopyright("Alnenia Software")]
[assembly: AssemblyVersion("12.0.0.0")]
[assembly: AssemblyFileVersion("12.0.0.0")]
[assembly: InternalsVisibleTo("Kontroler.Tests")]
