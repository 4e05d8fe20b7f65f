using System;
using System.IO;

namespace DalvoVex.QLM
{
    internal static class StringExtensions
    {
        public static string Plus(this string s, string tail) => s + tail;

        public static bool Exists(this string path) => Directory.Exists(path) || File.Exists(path);

        public static void iDirCreate(this string path) => Directory.CreateDirectory(path);

        public static bool HasNot(this string s) => string.IsNullOrEmpty(s);

        public static string Fmt(this string format, params object[] args) => string.Format(format, args);

        public static void AppendToFile(this string path, string[] lines) => File.AppendAllText(path, string.Concat(lines));

        public static string DateIdStub(this DateTime date) => date.ToString("yyyyMMdd");
    }
}
