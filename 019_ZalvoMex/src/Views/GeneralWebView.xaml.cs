/*
 * A plain user control, not built on a view base, that loads its markup and declares a browser
 * settings dependency property.
 */
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using CefSharp;
using Formula.View.Core;
using ZalvoMex.Properties;
using ZalvoMex.ViewModels;
using ZalvoMex.Services;
namespace ZalvoMex.Views;

public partial class GeneralWebView : UserControl
{
    public GeneralWebView()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty BrowserSettingsProperty;
}
