using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BraveRex.TechnicalDrawing.Tests")]
