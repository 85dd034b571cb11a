/*
 * Code-behind for an account list view whose constructor only loads its markup. It declares four
 * dependency property fields for its styles, items source and item template, and keeps an event
 * handler field.
 */
using ZalvoMex.Views.Bases;

using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoMex.Views;

[StyleTypedProperty(Property = "ListBoxStyle", StyleTargetType = typeof(AccountListView))]
[StyleTypedProperty(Property = "AnotherAccountButtonStyle", StyleTargetType = typeof(AccountListView))]
public partial class AccountListView : AccountListViewBase
{
    public AccountListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The two style properties are also declared as style-typed in the class attributes, with this
    /// view as their target type.
    /// </summary>
    public static readonly DependencyProperty AnotherAccountButtonStyleProperty;
    public static readonly DependencyProperty ListBoxStyleProperty;
    public static readonly DependencyProperty ItemsSourceProperty;
    public static readonly DependencyProperty ListItemTemplateProperty;

    private EventHandler _eventHandler;
}
