/*
 * Holds one purchasable product: its id, shop item, rewards, and a default US price both as a
 * number and as display text.
 */
using System.Collections.Generic;
using System.Globalization;

public class ConfigBillingProduct
{
    public ConfigBillingProduct(string id, int shopItemId, string usPrice, List<PB.PropertyItemBean> rewards)
    {
        this.id = id;
        this.shopItemId = shopItemId;
        this.rewards = rewards;
        // The invariant culture makes "4.99" parse as 4.99 whatever the device locale; non-numeric
        // text throws FormatException.
        defaultUsPrice = float.Parse(usPrice, CultureInfo.InvariantCulture);
        // Uses the raw string, so "4.99" displays as "$4.99".
        defaultUsDisplayPrice = "$" + usPrice;
    }

    public string defaultUsDisplayPrice { get; private set; }

    public float defaultUsPrice { get; private set; }

    public string id { get; private set; }

    public int shopItemId { get; private set; }

    public List<PB.PropertyItemBean> rewards { get; private set; }
}
