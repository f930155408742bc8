/*
 * Pairs a display text with a price raised by a percentage: base 10 and modifier 20 give 12.0 and
 * "20 %".
 */
namespace Sklad.Forms
{
    public struct VPriceItem
    {
        public VPriceItem(decimal basePrice, decimal percentModifier)
        {
            Text = percentModifier == 0 ? basePrice.ToString("0.00########") : percentModifier.ToString() + " %";
            Price = basePrice * (1 + percentModifier / 100.0M);
        }

        public string Text { get; set; }
        public decimal Price { get; set; }
    }
}
