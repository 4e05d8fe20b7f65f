using System.IO;

namespace BraveRex.Common.Helpers
{
    public static class CompoundHelper
    {
        /// <summary>
        /// Copies the whole content of the memory stream, from its start, to the end of the given
        /// stream, and flushes it. Neither stream is closed.
        /// </summary>
        public static void WriteMemoryStreamToStream(MemoryStream source, Stream destination)
        {
            source.WriteTo(destination);
            destination.Flush();
        }
    }
}
