/*
 * Holds serializable settings for one rectangle ad: its type, screen anchor, size and margins.
 * Width and Height give fixed sizes for the RECT and TABLET types and fall back to the Android
 * size fields for any other type, while Margin scales the four margins.
 */
using UnityEngine;

[System.Serializable]
public class ADGRectangleProperties : ADGProperties {
    public AdGenerationBannerManager.AdRectangleType IosAdType;
    public AdGenerationBannerManager.AdRectangleType AndroidAdType;
    /// <summary>
    /// Reads AndroidAdType, and both Width and Height switch on this value.
    /// </summary>
    public AdGenerationBannerManager.AdRectangleType AdType {
        get {
            return AndroidAdType;
        }
    }
    public AdGenerationBannerManager.Horizontal Horizontal;
    public AdGenerationBannerManager.Vertical Vertical;

    public int Width {
        get {
            switch (AdType) {
                case AdGenerationBannerManager.AdRectangleType.RECT:     return 300;
                case AdGenerationBannerManager.AdRectangleType.TABLET:   return 728;
                default:                                                return  AndroidWidth;
            }
        }
    }

    public int Height {
        get {
            switch (AdType) {
                case AdGenerationBannerManager.AdRectangleType.RECT:     return 250;
                case AdGenerationBannerManager.AdRectangleType.TABLET:   return  90;
                default:                                                return  AndroidHeight;
            }
        }
    }

    public int IosWidth;
    public int AndroidWidth;

    public int IosHeight;
    public int AndroidHeight;

    public int MarginLeft;
    public int MarginTop;
    public int MarginRight;
    public int MarginBottom;


    /// <summary>
    /// Returns left, top, right, bottom in that order, each floored after scaling; with MarginTop 7
    /// and scale 1.5 the second entry is 10, not 11.
    /// </summary>
    public int[] Margin(float scale) {
        return new int[] {
            Mathf.FloorToInt(MarginLeft * scale),
            Mathf.FloorToInt(MarginTop * scale),
            Mathf.FloorToInt(MarginRight * scale),
            Mathf.FloorToInt(MarginBottom * scale)
        };
    }

}
