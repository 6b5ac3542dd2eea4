/*
 * Treats two link-wait display rows as equal when their link type and wait start time match, for
 * use wherever an IEqualityComparer is accepted.
 */
using System;
using System.Collections.Generic;

using Garretor.Dispenser.Entities.LinkWaits;

namespace Garretor.Dispenser.Comparator.LinkWait
{
    public class LinkWaitComparator : IEqualityComparer<LinkWaitModel>
    {
        public bool Equals(LinkWaitModel x, LinkWaitModel y)
        {
            // Neither argument may be null; both are dereferenced directly.
            return (x.LinkType.Equals(y.LinkType) &&
                x.WaitStartTime.Equals(y.WaitStartTime)
                );
        }

        public int GetHashCode(LinkWaitModel obj)
        {
            return obj.ToString().GetHashCode();
        }
    }
}
