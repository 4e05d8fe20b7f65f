using System.Collections.Generic;

namespace DalvoVex.QLM
{
    /// <summary>
    /// One licensed product in one version, as the licence library is queried for it.
    /// </summary>
    public class ProductInfo
    {
        public int ProductId { get; private set; }
        public int Major { get; private set; }
        public int Minor { get; private set; }
        public string QlmGuid { get; private set; }
        public string ProductGuid => QlmGuid;
        public string QlmPublicKey { get; private set; }
        public string QlmName { get; private set; }
        public string QlmCustomId => string.Empty;
        public ProductFeatureSet Features { get; private set; }
        public bool IsNetwork { get; private set; }

        public string Name => QlmName;
        public int Release => Major;
        public int Version => Minor;

        public static ProductInfo Create(int productId, int major, int minor, string qlmGuid, string publicKey, string qlmName, ProductFeatureSet features, bool isNetwork)
        {
            return new ProductInfo
            {
                ProductId = productId,
                Major = major,
                Minor = minor,
                QlmGuid = qlmGuid,
                QlmPublicKey = publicKey,
                QlmName = qlmName,
                Features = features,
                IsNetwork = isNetwork
            };
        }
    }

    public class ProductFeatureSet
    {
        public static readonly ProductFeatureSet Empty = new ProductFeatureSet();

        public List<string> Features { get; } = new List<string>();
    }

    /// <summary>
    /// A product option read from the licence server's product properties.
    /// </summary>
    public class ProductOption
    {
        private readonly string name;

        public ProductOption(string name)
        {
            this.name = name;
        }

        public string ToIdentifier() => name;
    }
}
