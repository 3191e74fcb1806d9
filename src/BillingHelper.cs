/*
 * Static lookups of availability and price over Biller.Instance.billingProducts. When the store
 * has not listed a product, they fall back to the configured default US values.
 */
using UnityEngine;

public class BillingHelper {
    public BillingHelper() {
    }

    public static BillingProduct getBilldingProduct(string productId) {
        BillingProduct billingProduct = Biller.Instance.billingProducts.ValueForKey(productId);
        return billingProduct;
    }

    public static bool canBuy(string productId) {
        // True only when the store listed the product.
        return getBilldingProduct(productId) != null;
    }

    public static string getDisplayPrice(string productId) {
        var billingProduct = getBilldingProduct(productId);

        if (billingProduct != null) {
            return billingProduct.localizedPrice;
        }

        // The fallback indexes configBillingProductMap directly, so the product id must be
        // configured there.
        return GamePropertyPool.inst.beanData.configBillingProductMap[productId].defaultUsDisplayPrice;
    }

    public static float getDisplayPriceFloat(string productId) {
        var billingProduct = getBilldingProduct(productId);

        if (billingProduct != null) {
            // The store's decimal price is narrowed to float.
            return (float) billingProduct.localPrice;
        }

        return GamePropertyPool.inst.beanData.configBillingProductMap[productId].defaultUsPrice;
    }
}
