/*
 * Static holder for process-wide settings: language and resolution lists, banner method and
 * position strings, orientation, a loaded flag and quality entries; nothing here assigns or reads
 * them.
 */
using UnityEngine;

namespace DraviRa
{
    public enum TypeJson
    {
        ProjectInfo,
        BuildParams
    }

    static class CyvoDex
    {
        public static string[] availableLanguages;
        public static string[] resolutions;

        public static string bannerMethod;

        public struct banPos
        {
            public string x;
            public string y;
        }
        public static banPos bannerPosition;

        public static string orientation;

        public static bool _loaded;

        /// <summary>
        /// One quality entry pairing a ram figure with a quality level and a texture limit; no
        /// units or ordering are enforced.
        /// </summary>
        public struct CustomQualitySetting
        {
            public int ram;
            public int qualityLevel;
            public int masterTextureLimit;
        }
        public static CustomQualitySetting[] customQualitySettings;
    }
}
