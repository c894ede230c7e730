/*
 * Declares saving and restoring through a string-keyed dictionary of objects: GetSaveData produces
 * one, and Load accepts one.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace QuameVio.BubbleShooter
{
    public interface ISaveable
    {
        [PublicAPI]
        Dictionary<string, object> GetSaveData();

        [PublicAPI]
        void Load(Dictionary<string, object> saveData);
    }
}
