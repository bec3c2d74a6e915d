/*
 * Read-only description of a saved game in which every property returns a fixed value: closed, no
 * name, device, description or cover image, the earliest possible modification date and zero play
 * time. No state is held, so every instance reports the same values.
 */
using System;
using UnityEngine;

namespace EasyMobile
{
    public class SavedGame
    {    
        /// <summary>
        /// Gets a value indicating whether this <see cref="EasyMobile.SavedGame"/> is open.
        /// </summary>
        /// <value><c>true</c> if open; otherwise, <c>false</c>.</value>
        public bool IsOpen
        {
            get
            {
                return false;
            }                
        }

        /// <summary>
        /// Gets the name of the saved game.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// DateTime.MinValue is earlier than any real date, so it sorts before every other
        /// timestamp.
        /// </summary>
        public DateTime ModificationDate
        {
            get
            {
                return DateTime.MinValue;
            }
        }

        public string DeviceName
        {
            get
            {
                return null;
            }
        }

        public string Description
        {
            get
            {
                return null;
            }
        }

        public string CoverImageURL
        {
            get
            {
                return null;
            }
        }

        public TimeSpan TotalTimePlayed
        {
            get
            {
                return TimeSpan.FromMilliseconds(0);
            }
        }
    }
}
