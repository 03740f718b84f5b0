// Stand-in for the AdGeneration banner manager: no ad network. Banners, rectangles and
// interstitials log "[ad] ..."; Disable (sponsor bought) stops new ones from showing.
using System;

public class AdGenerationBannerManager : SingletonMonoBehaviour<AdGenerationBannerManager>
{
    public enum ADGType
    {
        Bottom,
        Top,
    }

    public enum AdRectangleType
    {
        RECT,
        TABLET,
        FREE,
    }

    public enum Horizontal
    {
        CENTER,
        LEFT,
        RIGHT,
    }

    public enum Vertical
    {
        TOP,
        BOTTOM,
    }

    /// <summary>Rectangle slots: 0 pause overlay, 2 bottom (match newspaper).</summary>
    public static class RegistId
    {
        public const int BottomId = 2;
    }

    public bool Disable;

    public ADGProperties BottomBanner = new ADGProperties();
    public ADGProperties TopBanner = new ADGProperties();
    public ADGRectangleProperties[] RectangleBanner = { new ADGRectangleProperties(), new ADGRectangleProperties(), new ADGRectangleProperties() };
    public ADGProperties[] InterstitialBanner = { new ADGProperties() };

    public void ShowADG(ADGType type)
    {
        show(type == ADGType.Bottom ? BottomBanner : TopBanner, "banner " + type);
    }

    public void HideADG(ADGType type)
    {
        hide(type == ADGType.Bottom ? BottomBanner : TopBanner, "banner " + type);
    }

    public void ShowRectangle(int index)
    {
        show(RectangleBanner[index], "rectangle " + index);
    }

    public void HideRectangle(int index)
    {
        hide(RectangleBanner[index], "rectangle " + index);
    }

    /// <summary>An interstitial is closed as soon as it is shown.</summary>
    public void ShowInterstitial(int index)
    {
        if (!Disable)
        {
            Console.WriteLine("[ad] interstitial " + index);
        }
    }

    public void HideInterADG(int index)
    {
        hide(InterstitialBanner[index], "interstitial " + index);
    }

    /// <summary>
    /// Unlike the real SDK, nothing is requested or drawn; showing only logs and marks the slot
    /// visible.
    /// </summary>
    private void show(ADGProperties properties, string name)
    {
        if (!Disable && !properties.IsVisible)
        {
            properties.IsVisible = true;
            Console.WriteLine("[ad] show " + name);
        }
    }

    private void hide(ADGProperties properties, string name)
    {
        if (properties.IsVisible)
        {
            properties.IsVisible = false;
            Console.WriteLine("[ad] hide " + name);
        }
    }
}
