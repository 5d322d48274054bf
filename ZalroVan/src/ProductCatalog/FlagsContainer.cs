/*
 * Holds named three-state flags, each true, false or absent. Setting a flag to null removes its
 * entry, so IsFlagSet returns null both for unknown names and for flags cleared that way.
 */
using System;
using System.Collections.Generic;

namespace ProductCatalog
{
    public class FlagsContainer
    {
        private readonly Dictionary<string, bool> _flags = new Dictionary<string, bool>();

        public IEnumerable<KeyValuePair<string, bool>> Flags 
        {
            get { return _flags; }
        }

        public void SetFlag(string flag, bool? value)
        {
            if (value.HasValue)
                _flags[flag] = value.Value;
            else
                _flags.Remove(flag);
        }

        public bool? IsFlagSet(string flag)
        {
            bool value;

            if (_flags.TryGetValue(flag, out value))
            {
                return value;
            }

            return null;
        }
    }
}
