/*
 * Turns jewel config lists into lookups by star. UtilJewel reads prices from the ConfigJewelPrice
 * stored under key 1 in the global pool. ConfigJewelEatXP indexes eat rows by the eater's star,
 * and ConfigJewelPrice keeps per-star lists where star n sits at index n - 1.
 */
using System.Collections.Generic;
using PB;

public class UtilJewel {
    public static PropertyItemBean getSellPrice(int star) {
        return GamePropertyPool.inst.beanData.configJewelPrice[1].getSellPrice(star);
    }

    public static PropertyItemBean getTakeOffCost(int star) {
        return GamePropertyPool.inst.beanData.configJewelPrice[1].getTakeOffPrice(star);
    }

    public static PropertyItemBean getRankUpCost(int star) {
        return GamePropertyPool.inst.beanData.configJewelPrice[1].getRankUpPrice(star);
    }
}

public class ConfigJewelEatXP {

    Dictionary<int, PropertyJewelEatXP> _config = new Dictionary<int, PropertyJewelEatXP>();
    public ConfigJewelEatXP(List<PropertyJewelEatXP> list) {
        foreach (var config in list) {
            // Dictionary.Add throws on a duplicate star, so each star may appear only once in the
            // list.
            _config.Add(config.star, config);
        }
    }
    public List<PropertyItemBean> getEatCost(int starEater) {
        return _config[starEater].propertyJewelEatCostList;
    }
    public int getXP(int starEater, int starToBeEaten) {
        PropertyJewelEatXP data = _config[starEater];
        // An eaten star of 3 reads index 2, and a star outside the list's range throws.
        return data.propertyJewelXPList[starToBeEaten - 1].count;
    }
}

public class ConfigJewelPrice {

    List<PropertyItemBean> _sellPrice;
    List<PropertyItemBean> _takeOffPrice;
    List<PropertyItemBean> _rankUpPrice;

    public ConfigJewelPrice(PropertyJewelPrice property) {
        _sellPrice = property.propertySellPriceList;
        _takeOffPrice = property.propertyTakeOffPriceList;
        _rankUpPrice = property.propertyRankUpStarList;
    }

    public PropertyItemBean getSellPrice(int star) {
        // Star 1 maps to index 0, while star 0 or a star past the end of the list throws
        // ArgumentOutOfRangeException.
        return _sellPrice[star - 1];
    }

    public PropertyItemBean getTakeOffPrice(int star) {
        return _takeOffPrice[star - 1];
    }

    public PropertyItemBean getRankUpPrice(int star) {
        return _rankUpPrice[star - 1];
    }
}
