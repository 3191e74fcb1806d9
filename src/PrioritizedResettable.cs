/*
 * Implementers hand back reset callbacks keyed by ResetPriority, at most one callback per
 * priority.
 */
using System.Collections.Generic;

public interface PrioritizedResettable
{
	Dictionary<ResetPriority, VoidReset> PrioritizedResetFunctions();
}
