using System.Collections;
using System.Collections.Generic;

namespace Cal6320WinApp
{
    /// <summary>
    /// A marketing product: its part number ("1P-...", "2P-...", "3P-...") and its meters by index.
    /// </summary>
    public class MarketingProductDescription
    {
        public MarketingProductDescription(string number)
        {
            Number = number;
            Meters = new Dictionary<int, Meter>();
        }

        public string Number { get; set; }

        public Dictionary<int, Meter> Meters { get; private set; }
    }

    /// <summary>
    /// The marketing products, in the order of the model number list.
    /// </summary>
    public class Products
    {
        public Products()
        {
            List = new ArrayList();
        }

        public IList List { get; private set; }
    }
}
