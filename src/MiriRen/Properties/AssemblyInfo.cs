using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PowerPointHost")]
[assembly: InternalsVisibleTo("MiriRen.Tests")]
