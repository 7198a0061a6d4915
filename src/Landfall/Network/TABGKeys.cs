/*
 * Exposes fixed string keys for automatic region, region, match mode, game mode and map, each read
 * through a static getter over a private constant.
 */
namespace Landfall.Network
{
    public class TABGKeys
    {
        /// <summary>
        /// The getters add no logic, so changing a constant changes what every caller of the
        /// matching getter receives.
        /// </summary>
        private const string _AUTO_REGION_KEY = "AUTO_REGION";

        private const string _REGION_KEY = "REGION";

        private const string _MATCHMODE_KEY = "MATCHMODE";

        private const string _GAMEMODE_KEY = "GAMEMODE";

        private const string _MAP_KEY = "MAP";

        public static string AUTO_REGION_KEY
        {
            get
            {
                return _AUTO_REGION_KEY;
            }
        }

        public static string REGION_KEY
        {
            get
            {
                return _REGION_KEY;
            }
        }

        public static string MATCHMODE_KEY
        {
            get {
                return _MATCHMODE_KEY;
            }
        }

        public static string GAMEMODE_KEY
        {
            get {
                return _GAMEMODE_KEY;
            }
        }

        public static string MAP_KEY
        {
            get {
                return _MAP_KEY;
            }
        }
        
    }
}
