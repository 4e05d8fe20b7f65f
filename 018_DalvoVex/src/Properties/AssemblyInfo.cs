using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DalvoVex.Tests")]
