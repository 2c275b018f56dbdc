/*
 * Skin entries whose equality depends on id alone, with expire ignored.
 */
using System;

namespace entity
{
    public class ChHorseSkin
    {
        public int id;
		public int expire;

        public override bool Equals(object other)
        {
            ChHorseSkin skin = other as ChHorseSkin;
            return skin != null && this.id.Equals(skin.id);
        }

        /// <summary>
        /// Returns id directly, so skins that are equal also hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return this.id;
        }
    }
}
