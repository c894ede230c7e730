using System;
using UnityEngine;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// Keeps the player's data, in PlayerPrefs, and writes it to disk.
    /// </summary>
    public class LannodexSaveService
    {
        private const string UserIdKey = "userId";

        public static readonly LannodexSaveService Instance = new LannodexSaveService();

        /// <summary>
        /// Made on first use and kept from then on.
        /// </summary>
        public string userId
        {
            get
            {
                string id = PlayerPrefs.GetString(UserIdKey, null);
                if (string.IsNullOrEmpty(id))
                {
                    id = Guid.NewGuid().ToString("N");
                    PlayerPrefs.SetString(UserIdKey, id);
                    PlayerPrefs.Save();
                }

                return id;
            }
        }

        /// <summary>
        /// The player's data is small, so it is written at once whether or not immediate is asked for.
        /// </summary>
        public void Save(bool immediate)
        {
            PlayerPrefs.Save();
        }
    }
}
