using System;
using System.Collections.ObjectModel;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// The components of the configuration, one per name (compared without regard to case):
    /// adding a component replaces the one of the same name.
    /// </summary>
    public class ComponentCollection : Collection<IComponent>
    {
        internal IComponent Find(string name)
        {
            int index = IndexOf(name);
            return (index < 0) ? null : this[index];
        }

        protected override void InsertItem(int index, IComponent item)
        {
            int existing = IndexOf(item.Name);
            if (existing >= 0)
            {
                SetItem(existing, item);
            }
            else
            {
                base.InsertItem(index, item);
            }
        }

        private int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(this[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
