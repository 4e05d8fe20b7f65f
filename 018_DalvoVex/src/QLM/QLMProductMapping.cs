using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace DalvoVex.QLM
{
    /// <summary>
    /// Which licence-library products belong to which application, read from a JSON file.
    /// </summary>
    public class QLMProductMapping
    {
        /// <summary>The mapping file; a setting, next to the assembly unless set.</summary>
        public static string FilePath { get; set; } = Path.Combine(Path.GetDirectoryName(typeof(QLMProductMapping).Assembly.Location), "QLMProductMapping.json");

        public List<Application> Applications { get; set; } = new List<Application>();

        public static QLMProductMapping Read()
        {
            return File.Exists(FilePath) ? JsonConvert.DeserializeObject<QLMProductMapping>(File.ReadAllText(FilePath)) : null;
        }
    }

    public class Application
    {
        public string ApplicationName { get; set; }
        public string QlmApplicationName { get; set; }
        public List<Product> Products { get; set; } = new List<Product>();
    }

    public class Product
    {
        public string Code { get; set; }
        public int ProductId { get; set; }
        public string QlmId { get; set; }
        public string PublicKey { get; set; }
    }
}
