/*
 * Code-behind for a game list view whose constructor only loads its markup. It holds window width
 * thresholds, two image heights, per-size image margins, and storyboards that show and hide a
 * background image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ZalvoMex.Handlers;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class AllGameView : AllGameViewBase
{
    public AllGameView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The width thresholds descend from the max-or-over size through jumbo and giant to large.
    /// </summary>
    private const int MaxOrOverWindowWidth = 2762;
    private const int JumboWindowWidth = 2122;
    private const int GiantWindowWidth = 1642;
    private const int LargeWindowWidth = 1462;
    private const int MaxOrOverImageHeight = 620;
    private const int NormalImageHeight = 460;

    private readonly Thickness _maxOrOverImageMargin;
    private readonly Thickness _jumboImageMargin;
    private readonly Thickness _giantImageMargin;
    private readonly Thickness _largeImageMargin;
    private readonly Thickness _minImageMargin;

    /// <summary>
    /// Both storyboards are created empty when the view is built.
    /// </summary>
    private readonly Storyboard showBackgroundImageStoryboard = new();

    private readonly Storyboard hideBackgroundImageStoryboard = new();
}
