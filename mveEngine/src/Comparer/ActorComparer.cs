/*
 * Treats two actors as equal when their names match ignoring case, for collection operations that
 * take an IEqualityComparer.
 */
using System;
using System.Collections.Generic;

namespace mveEngine.Comparer
{
    public class ActorComparer : IEqualityComparer<Actor>
    {
        #region IEqualityComparer<Actor> Members

        public bool Equals(Actor x, Actor y)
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

        public int GetHashCode(Actor obj)
        {
            // The constant hash sends every actor on to Equals, so names that differ only in case
            // still match.
            return 0;
        }

        #endregion
    }
}
