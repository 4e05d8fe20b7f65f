using System;

namespace EC7.Reports
{
    /// <summary>
    /// Turns drawing bytes into the text form the report templates embed.
    /// </summary>
    public static class CanvasOperations
    {
        public static string Base64Encode(byte[] data)
        {
            return Convert.ToBase64String(data);
        }
    }
}
