using System;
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
    /// The marketing products of the 20-meter units, in the order of their model number list:
    /// 20 single-phase meters, 20 network meters, then 1 to 10 three-phase meters with network
    /// meters in the rest.
    /// </summary>
    public class Products
    {
        private const int MeterCount = 20;

        public Products()
        {
            List = new ArrayList();
            Add("1P-20", i => MeterType.Single);
            Add("2P-20", i => MeterType.Two);
            for (int n = 1; n < 10; n++)
            {
                Add("3P-0" + n, i => i < n ? MeterType.Three : MeterType.Two);
            }
            // 3P-10: meters 1-5 and 11-15 are three-phase, the others network meters
            Add("3P-10", i => i % 10 < 5 ? MeterType.Three : MeterType.Two);
        }

        public IList List { get; private set; }

        /// <summary>
        /// The index of the product with the given part number, e.g. "3P-08"; -1 when there is none.
        /// </summary>
        public int IndexOf(string number)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (((MarketingProductDescription)List[i]).Number == number)
                    return i;
            }
            return -1;
        }

        private void Add(string number, Func<int, MeterType> typeOfMeter)
        {
            MarketingProductDescription product = new MarketingProductDescription(number);
            for (int i = 0; i < MeterCount; i++)
            {
                product.Meters[i] = new Meter(i, "Meter " + (i + 1), -1, true, typeOfMeter(i), "NONE");
            }
            List.Add(product);
        }
    }
}
