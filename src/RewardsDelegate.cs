/*
 * Callback type that takes a list of BeanReward items and returns nothing.
 */
using System.Collections.Generic;
using VALRARIX;

public delegate void RewardsDelegate(List<BeanReward> rewards);
