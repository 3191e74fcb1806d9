/*
 * Copies the cost of each revive entry into a list of ints, keeping the config order.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class ConfigRevive {
    public List<int> cost
    {
        get;private set;
    }

    public ConfigRevive(List<PropertyReviveCost> propertys)
    {
        cost = new List<int>();
        for (int i = 0; i < propertys.Count; i++)
        {
            cost.Add(propertys[i].cost);
        }
    }
}
