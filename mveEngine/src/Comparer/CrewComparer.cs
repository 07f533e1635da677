/*
 * Treats two crew members as equal when their names match ignoring case, and a null on either
 * side, even both, counts as unequal.
 */
using System;
using System.Collections.Generic;
using mveEngine;

namespace mveEngine.Comparer
{
    public class CrewComparer : IEqualityComparer<CrewMember>
    {
        #region IEqualityComparer<CrewMember> Members

        public bool Equals(CrewMember x, CrewMember y)
        {
            if ((x == null) || (y == null))
            {
                return false;
            }
            else if (x.Name.ToLower().CompareTo(y.Name.ToLower()) == 0)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(CrewMember obj)
        {
            // Every member hashes alike, so hashed lookups fall through to the case-insensitive
            // name check in Equals.
            return 0;
        }

        #endregion
    }
}
